/*
 * Simulates a DC/transient electric circuit by building and solving a linear system A·x = B on
 * each update. Cells are two-terminal elements joined at shared nodes. The unknowns are laid out
 * as every cell's current first, then every node's voltage. Update calls Doing, which runs
 * Calculate only when something changed. Calculate rebuilds the layout if needed (Link, then
 * AllocationX), fills one branch equation per cell and one current-balance equation per node
 * (FillHLS), solves by Gaussian elimination (SolveHLS), and writes the voltages and currents back
 * onto the nodes and cells.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.CompilerServices;

namespace Lab.Electrics.Kernel
{
	[Serializable]
	public class ElectricsCircuit
	{
		/// <summary>
		/// Gates the matrix dumps in PrintHLS and the per-cell logging in Update.
		/// </summary>
		static bool DEBUG;
		public static float ZERO_I;
		public static float ZERO_U;
		/// <summary>
		/// Upper bound on unknowns (cells plus nodes); the buffers below are allocated at this
		/// size.
		/// </summary>
		public static int MAX;
		/// <summary>
		/// Set by outside code to force a solve on the next Update; Calculate clears it.
		/// </summary>
		public bool hasChanged;
		bool electric;
		bool needRebuild;
		bool isStable;
		bool needRedo;
		List<CircuitCell> cells;
		List<CircuitNode> nodes;
		/// <summary>
		/// Number of unknowns in use; only the leading xCount rows and columns of A, B and x are
		/// meaningful.
		/// </summary>
		int xCount;
		double[,] A;
		double[] B;
		double[] x;

		[MethodImpl(MethodImplOptions.NoInlining)]
		static ElectricsCircuit()
		{
			DEBUG = false;
			ZERO_I = 0.00000001f;
			ZERO_U = 0.000001f;
			MAX = 1000;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ElectricsCircuit()
		{
			cells = new List<CircuitCell>();
			nodes = new List<CircuitNode>();
			// A fixed 1000×1000 double matrix takes 8,000,000 bytes per circuit instance.
			A = new double[MAX, MAX];
			B = new double[MAX];
			x = new double[MAX];
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddCell(params CircuitCell[] cs)
		{
			int i;
			CircuitCell c;
			if (cs == null)
				return;
			else if (cs.Length == 0)
				return;
			for (i = 0; i < cs.Length; i++)
			{
				c = cs[i];
				if (c == null)
					continue;
				// Duplicate cells and nodes are ignored; nodes are collected from the cells'
				// endpoints rather than added directly.
				if (cells.Contains(c) == false)
				{
					cells.Add(c);
					needRebuild = true;
				}
				if (c.Node1 != null && nodes.Contains(c.Node1) == false)
				{
					nodes.Add(c.Node1);
					needRebuild = true;
				}
				if (c.Node2 != null && nodes.Contains(c.Node2) == false)
				{
					nodes.Add(c.Node2);
					needRebuild = true;
				}
			}
			// Connectivity cells added by Link are dropped so the next rebuild recreates them for
			// the new topology.
			for (var j = cells.Count - 1; j >= 0; j--)
			{
				if (cells[j] is TempCircuitCell)
				{
					cells.Remove(cells[j]);
					needRebuild = true;
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveCell(params CircuitCell[] cs)
		{
			int i, j;
			bool used;
			CircuitCell c;
			if (cs == null)
				return;
			else if (cs.Length == 0)
				return;
			for (i = 0; i < cs.Length; i++)
			{
				c = cs[i];
				if (c == null)
					continue;
				// Resets the removed cell and its endpoint voltages so stale values do not remain
				// visible after removal.
				c.i = 0;
				c.u = 0;
				c.Node1.v = 0;
				c.Node2.v = 0;
				cells.Remove(c);
				needRebuild = true;
			}
			for (j = cells.Count - 1; j >= 0; j--)
			{
				if (cells[j] is TempCircuitCell)
				{
					cells.Remove(cells[j]);
					needRebuild = true;
				}
			}
			// Drops nodes that no remaining cell references, so they do not add empty equations to
			// the system.
			for (j = nodes.Count - 1; j >= 0; j--)
			{
				used = false;
				foreach (var n in cells)
				{
					if (nodes[j] == n.Node1)
					{
						used = true;
						break;
					}
					else if (nodes[j] == n.Node2)
					{
						used = true;
						break;
					}
				}
				if (used)
					continue;
				nodes.RemoveAt(j);
				needRebuild = true;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ClearCircuit()
		{
			int i, j;
			cells.Clear();
			nodes.Clear();
			xCount = 0;
			// Clears the full MAX range, not just xCount, because xCount is reset first.
			for (j = 0; j < MAX; j++)
				for (i = 0; i < MAX; i++)
					A[j, i] = 0;
			for (i = 0; i < MAX; i++)
			{
				B[i] = 0;
				x[i] = 0;
			}
			hasChanged = true;
			isStable = true;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsElectric()
		{
			return electric;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		void Doing(float delta)
		{
			int m;
			// Skips solving when nothing was flagged, the last solve was stable and the topology
			// is unchanged.
			if (hasChanged == false && isStable && needRebuild == false)
				return;
			m = Calculate(delta);
			if (m != 0)
				Debug.LogError("Circuti Calculation Error");
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		int Calculate(float delta)
		{
			int i, j;
			hasChanged = false;
			isStable = true;
			if (cells.Count == 0)
			{
				needRebuild = false;
				return 0;
			}
			if (nodes.Count == 0)
			{
				needRebuild = false;
				return 0;
			}
			if (needRebuild)
			{
				needRebuild = false;
				Link();
				xCount = cells.Count + nodes.Count;
				// Return code 1 re-arms needRebuild so the rebuild is attempted again on every
				// later update.
				if (xCount > ElectricsCircuit.MAX)
				{
					needRebuild = true;
					return 1;
				}
				AllocationX();
			}
			for (; ; )
			{
				// The matrix is rebuilt from scratch each pass because SolveHLS overwrites A and B
				// in place.
				for (i = 0; i < xCount; i++)
					for (j = 0; j < xCount; j++)
						A[i, j] = 0;
				for (i = 0; i < xCount; i++)
				{
					B[i] = 0;
					x[i] = 0;
				}
				FillHLS(delta);
				if (SolveHLS() == 1)
					return 2;
				needRedo = false;
				// Voltages are written before currents because each cell's u is derived from its
				// two node voltages.
				foreach (var n0 in nodes)
					n0.v = (float)x[n0.xID];
				foreach (var c0 in cells)
				{
					c0.i = (float)x[c0.xID];
					c0.u = c0.Node1.v - c0.Node2.v;
				}
				if (needRedo == false)
					return 0;

				Debug.LogError("Circuit.Solve.SolveHLS no solution.");

				// Restores capacitor and inductor history, since FillHLS advanced it, before the
				// loop repeats.
				foreach (var c0 in cells)
				{
					switch (c0.Type)
					{
						case CircuitCellType.C:
						case CircuitCellType.L:
							c0.u = c0.old_u;
							c0.i = c0.old_i;
							break;
					}
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		int SolveHLS()
		{
			int i, k, l, n;
			double f;
			PrintHLS("CH");
			// Forward elimination with partial pivoting: for each column, the row with the largest
			// absolute entry is swapped up.
			for (i = 0; i < xCount; i++)
			{
				l = i;
				for (k = i + 1; k < xCount; k++)
				{
					if (Math.Abs(A[k, i]) > Math.Abs(A[l, i]))
						l = k;
				}
				// A column of zeros is skipped, which leaves a zero on the diagonal that back
				// substitution then reports as return value 1.
				if (A[l, i] == 0)
					continue;

				if (l != i)
				{
					f = B[i];
					B[i] = B[l];
					B[l] = f;
					for (k = i; k < xCount; k++)
					{
						f = A[i, k];
						A[i, k] = A[l, k];
						A[l, k] = f;
					}
				}

				// Row i is scaled so its pivot becomes 1, so back substitution needs no division.
				f = A[i, i];
				for (n = i; n < xCount; n++)
				{
					A[i, n] /= f;
				}
				B[i] /= f;

				for (k = i + 1; k < xCount; k++)
				{
					f = A[k, i];
					for (n = i; n < xCount; n++)
					{
						A[k, n] -= A[i, n] * f;
					}
					B[k] -= B[i] * f;
				}
				PrintHLS("MaxAbsv:" + i);
			}
			PrintHLS("MaxAbsv:");

			// Back substitution from the last unknown upward, for example x[3] = B[3], then x[2] =
			// B[2] − x[3]·A[2,3].
			for (i = xCount - 1; i >= 0; i--)
			{
				if (A[i, i] == 0)
				{
					x[i] = 0;
					return 1;
				}
				x[i] = B[i];
				for (n = i + 1; n < xCount; n++)
					x[i] -= x[n] * A[i, n];
			}

			PrintHLS("Result");

			return 0;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		void PrintHLS(string title)
		{
			string str = "";
			int i, n;
			if (DEBUG == false)
				return;
			Debug.Log("--------------------" + title + "-------------------");
			str = string.Empty;
			for (i = 0; i < xCount; i++)
			{
				str = "[" + i + "]\t";
				for (n = 0; n < xCount; n++)
					str = str + A[i, n] + "\t";
				str = str + B[i];
				Debug.Log(str);
			}
			str = "X:\t";
			for (i = 0; i < xCount; i++)
			{
				str = str + x[i] + "\t";
			}
			Debug.Log(str);
			Debug.Log(string.Empty);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		void Link()
		{
			bool b;
			CircuitCell c;
			if (nodes.Count == 0)
				return;
			// Repeats a flood fill from nodes[0] until every node is reachable, adding one link
			// cell per pass.
			b = true;
			while (b)
			{
				b = false;
				foreach (var n0 in nodes)
					n0.isLinked = false;
				SetLinked(nodes[0]);
				foreach (var n0 in nodes)
				{
					if (n0.isLinked)
						continue;
					// A zero-valued R cell gives the equation v1 − v2 = 0, tying an isolated group
					// to nodes[0]'s voltage so the system is not singular.
					c = new TempCircuitCell(nodes[0], n0, CircuitCellType.R, 0f, 0f);
					cells.Add(c);
					b = true;
					break;
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		void SetLinked(CircuitNode node)
		{
			node.isLinked = true;
			foreach (var c in cells)
			{
				// Recursive depth-first marking; the recursion depth grows with the length of the
				// longest chain of nodes.
				if (node == c.Node1 && c.Node2.isLinked == false)
				{
					SetLinked(c.Node2);
					continue;
				}
				if (node == c.Node2 && c.Node1.isLinked == false)
					SetLinked(c.Node1);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		void AllocationX()
		{
			// Cell currents take indices 0 to cells.Count−1 and node voltages follow, for example
			// 2 cells and 2 nodes give indices 0,1 for currents and 2,3 for voltages.
			xCount = 0;

			foreach (var c in cells)
			{
				c.xID = xCount++;
			}

			foreach (var n in nodes)
			{
				n.xID = xCount++;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		void FillHLS(float delta)
		{
			int i, j, k;
			float ve;
			CircuitCellType t;
			i = 0;

			// Row i holds cell i's branch equation, in the same order AllocationX used.
			foreach (var c in cells)
			{
				t = c.Type;
				switch (t)
				{
					// Ohm's law v1 − v2 − R·i = 0.
					case CircuitCellType.R:
						A[i, c.Node1.xID] = 1;
						A[i, c.Node2.xID] = -1;
						A[i, c.xID] = -c.value;
						B[i] = 0;
						i++;
						break;
					// Source with internal resistance r: v1 − v2 − r·i = value.
					case CircuitCellType.U:
						A[i, c.Node1.xID] = 1;
						A[i, c.Node2.xID] = -1;
						A[i, c.xID] = -c.r;
						B[i] = c.value;
						i++;
						break;
					// Fixes the branch current to −value, whatever the node voltages are.
					case CircuitCellType.I:
						A[i, c.xID] = 1;
						B[i] = -c.value;
						i++;
						break;
					case CircuitCellType.C:
						A[i, c.Node1.xID] = 1;
						A[i, c.Node2.xID] = -1;
						A[i, c.xID] = -c.r;
						// The capacitor acts as a source ve, obtained by adding the trapezoidal
						// average of the old and new currents times delta divided by the
						// capacitance to old_e.
						ve = c.old_e + (c.i + c.old_i) * 0.5f * delta / c.value;
						// If ve crosses over old_u relative to the previous old_e, ve is held at
						// old_u and the cell's current and voltage are zeroed.
						if ((c.old_u - c.old_e > 0 && c.old_u - ve < 0) || (c.old_u - c.old_e < 0 && c.old_u - ve > 0))
						{
							ve = c.old_u;
							A[i, c.xID] = -1;
							c.u = 0;
							c.i = 0;
						}
						B[i] = ve;
						c.old_e = ve;
						c.old_u = c.u;
						c.old_i = c.i;
						i++;
						ElectricsCommon.hasChanged = true;
						break;
					case CircuitCellType.L:
						A[i, c.Node1.xID] = 1;
						A[i, c.Node2.xID] = -1;
						// Backward-Euler inductor: v1 − v2 − (r + L/delta)·i = −(L/delta)·i_prev.
						A[i, c.xID] = -c.r - c.value / delta;
						B[i] = -c.value / delta * c.i;
						c.old_u = c.u;
						c.old_i = c.i;
						i++;
						ElectricsCommon.hasChanged = true;
						break;
					case CircuitCellType.D:
						A[i, c.Node1.xID] = 1;
						A[i, c.Node2.xID] = -1;
						// Piecewise resistance chosen from the previous current: r when the
						// current is positive, value otherwise; B stays at the 0 set in Calculate.
						if (c.i > 0)
							A[i, c.xID] = -c.r;
						else
							A[i, c.xID] = -c.value;
						i++;
						break;
				}
			}

			// Current balance per node: each cell leaving Node1 adds +i and each cell entering
			// Node2 adds −i, summed to zero.
			foreach (var n in nodes)
			{
				foreach (var c in cells)
				{
					if (n == c.Node1)
						A[i, c.xID] = 1;
					else if (n == c.Node2)
						A[i, c.xID] = -1;
				}

				i++;
			}
			// The last current-balance row is redundant, so it is overwritten with the reference
			// equation v(nodes[0]) = 0.
			i--;

			j = nodes[0].xID;
			A[i, j] = 1;
			for (k = 0; k < xCount; k++)
			{
				if (k == j)
					continue;
				A[i, k] = 0;
			}
			B[j] = 0;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Start()
		{
			// Forces a full rebuild on the first Update after starting.
			needRebuild = true;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Update(float delta)
		{
			int i;
			// Calculation errors are logged by Doing and do not stop this per-frame call.
			Doing(delta);
			if (DEBUG == false)
				return;
			Debug.Log("Etcye4e3");
			for (i = 0; i < cells.Count; i++)
			{
				CircuitCell c = cells[i];
				Debug.Log(i.ToString("0") + "\t" + c.Node1 + "," + c + "," + c.Node2);
			}
			Debug.Log(float.MaxValue + "\t" + float.MinValue);
			Debug.Log(string.Empty);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Stop()
		{
		}
	}
}
