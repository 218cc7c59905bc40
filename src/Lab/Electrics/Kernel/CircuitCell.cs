/*
 * Defines the circuit's data: nodes carrying a value v, and cells joining two nodes with a type,
 * resistance r, a value, plus e, current i, voltage u and old_e, old_u and old_i.
 */
namespace Lab.Electrics.Kernel {
	using System;
	using UnityEngine;
	
	
	[Serializable()]
	public class CircuitNode {
		
		
		public float v;
		
		
		internal bool isLinked;
		
		
		internal int xID;
		
		
		public override string ToString() {
			// For xID 3 and v 1.5 this yields "3 1.5".
			return string.Concat(this.xID, " ", this.v);
		}
	}
	
	
	
	[Serializable()]
	public partial class CircuitCell {
		
		
		internal CircuitCellType Type;
		
		
		public CircuitNode Node1;
		
		
		public CircuitNode Node2;
		
		
		public float r;
		
		
		public float e;
		
		
		public float old_e;
		
		
		public float value;
		
		
		public float i;
		
		
		public float u;
		
		
		internal float old_u;
		
		
		internal float old_i;
		
		
		internal int xID;
		
		
		/// <summary>
		/// Only the nodes, type, r and value are set here; e, i, u and the old_ fields start at
		/// zero.
		/// </summary>
		public CircuitCell(CircuitNode node1, CircuitNode node2, CircuitCellType type, float r, float value) {
			this.Node1 = node1;
			this.Node2 = node2;
			this.Type = type;
			this.r = r;
			this.value = value;
		}
		
		
		public override string ToString() {
			return string.Concat(string.Empty, "", this.Type, "", this.xID, ",r=", this.r, ",i=", this.i, ",u=", this.u, ",value=", this.value);
		}
	}
	
	
	internal class TempCircuitCell : CircuitCell {

        public TempCircuitCell(CircuitNode node1, CircuitNode node2, CircuitCellType type, float r, float arg) : base(node1, node2, type, r, arg)
        {
        }
	}
}
