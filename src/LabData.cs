/*
 * Scrambles byte arrays in place using reversible pairs of methods. Each Lock method XORs the data
 * against a repeating key, then swaps bytes within fixed-size groups. Its UNLock method runs the
 * same two steps in the opposite order. XOR and swaps each undo themselves, so reversing the order
 * is what restores the input. The pairs differ in where the key comes from, how bytes are grouped
 * for swapping, and, for the asset pair, which bytes get XORed.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using Valve.VR;

public static class LabData
{
	public static string fileHead = "";
	public static AssetBundle[] labAssetBundles = new AssetBundle[1];

	#region 解密
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void PasswordLock(byte[] _data, int _len)
	{
		byte[] pw = null;
		int i, j = 0;
		byte temp;
		pw = new byte[9];
		pw[0] = (byte)'P';
		pw[1] = (byte)'L';
		pw[2] = (byte)'A';
		pw[3] = (byte)'C';
		pw[4] = (byte)'E';
		pw[5] = (byte)'H';
		pw[6] = (byte)'O';
		pw[7] = (byte)'L';
		pw[8] = (byte)'D';
		// Key index j wraps after nine bytes, so byte 9 reuses the first key byte.
		for (i = 0; i < _len; ++i)
		{
			if (j >= 9)
			{
				j = 0;
			}
			_data[i] ^= pw[j++];
		}
		// Swaps neighbours 0/1, 2/3 and so on; with an odd _len the final byte is left alone, e.g.
		// _len 5 keeps index 4 in place.
		for (i = 0; i < _len - 1; i += 2)
		{
			temp = _data[i];
			_data[i] = _data[i + 1];
			_data[i + 1] = temp;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void PasswordUNLock(byte[] _data, int _len)
	{
		int i, j = 0;
		byte[] key = new byte[9];
		key[0] = (byte)'P';
		key[1] = (byte)'L';
		key[2] = (byte)'A';
		key[3] = (byte)'C';
		key[4] = (byte)'E';
		key[5] = (byte)'H';
		key[6] = (byte)'O';
		key[7] = (byte)'L';
		key[8] = (byte)'D';

		for (i = 0; i < _len - 1; i += 2)
		{
			byte temp = _data[i];
			_data[i] = _data[i + 1];
			_data[i + 1] = temp;
		}
		for (i = 0; i < _len; ++i)
		{
			if (j >= 9)
			{
				j = 0;
			}
			_data[i] ^= key[j++];
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void BytesLock(byte[] _data, int _len, byte[] _pw, int _pwLen)
	{
		int i, j = 0, temp = 0;
		j = 0;
		for (i = 0; i < _len; ++i)
		{
			if (j >= _pwLen)
			{
				j = 0;
			}
			_data[i] ^= _pw[j++];
		}
		// Exchanges the first and third byte of each full triple; for _len 7 the triples start at
		// 0 and 3, and byte 6 stays put.
		for (i = 0; i < _len - 2; i += 3)
		{
			temp = _data[i];
			_data[i] = _data[i + 2];
			_data[i + 2] = (byte)temp;
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void BytesUNLock(byte[] _data, int _len, byte[] _pw, int _pwLen)
	{
		int i, j = 0;
		byte t;
		for (i = 0; i < _len - 2; i += 3)
		{
			t = _data[i];
			_data[i] = _data[i + 2];
			_data[i + 2] = t;
		}
		j = 0;
		for (i = 0; i < _len; ++i)
		{
			if (j >= _pwLen)
			{
				j = 0;
			}
			_data[i] ^= _pw[j++];
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void BytesLockAssets(byte[] _data, int _len, byte[] _pw, int _pwLen)
	{
		int i, j = 0, k = 3;
		int e, r = 100;
		byte temp;
		for (i = 0; i < _len; ++i)
		{
			if (j >= _pwLen)
			{
				j = 0;
			}
			// Only indices whose remainder by 100 is 3 (3, 103, 203 and so on) are XORed, and j
			// advances only on those.
			e = i % r;
			if (e == k)
			{
				_data[i] ^= _pw[j++];
			}
		}
		r = 3;
		for (i = 0; i < _len - 2; i += r)
		{
			temp = _data[i];
			_data[i] = _data[i + 2];
			_data[i + 2] = temp;
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void BytesUNLockAssets(byte[] _data, int _len, byte[] _pw, int _pwLen)
	{
		int i, j = 0, k = 3;
		int e, r = 3;
		byte temp;
		for (i = 0; i < _len - 2; i += r)
		{
			temp = _data[i];
			_data[i] = _data[i + 2];
			_data[i + 2] = temp;
		}
		r = 100;
		for (i = 0; i < _len; ++i)
		{
			if (j >= _pwLen)
			{
				j = 0;
			}
			e = i % r;
			if (e == k)
			{
				_data[i] ^= _pw[j++];
			}
		}
	}
	#endregion
}
