/*
 * Keeps numeric values in a form that can be checked for tampering. SafeValue holds the value, a
 * clone, a copy XOR-encrypted with the bytes of Time.fixedTime as the key, and the set-bit count
 * of that encrypted copy. Each Set and Get runs Scan, which compares the clone, the decrypted copy
 * and the bit count, and any mismatch sets the hacked flag, which never clears. Get only logs an
 * error and still returns the value, while GetSafty returns the type's default. The HeapValue
 * classes hold each value as bytes, and the algorithm classes supply the XOR and bit count for
 * each type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

class BitUtil
{
	/// <summary>
	/// Counts set bits by summing them in 2-bit, then 4-bit fields, then the multiply adds all byte
	/// sums into the top byte. For example, 0xFF gives 8.
	/// </summary>
	public static byte CountBits(uint i)
	{
		i = i - ((i >> 1) & 0x55555555);
		i = (i & 0x33333333) + ((i >> 2) & 0x33333333);

		return (byte)((((i + (i >> 4)) & 0xF0F0F0F) * 0x1010101) >> 24);
	}

	/// <summary>
	/// Returns one of two fixed masks chosen by b.
	/// </summary>
	public static int SelectBits(bool b)
	{
		if(b)
		{
			return 0x2AAAAAAA;
		}
		else
		{
			return 0x55555555;
		}
	}
	
}

class FloatEncryptionAlgorithm : EncryptionAlgorithm<float>
{

	public byte[] Decryption(byte[] encryptedVal, byte[] key)
	{
		// XOR undoes itself, so decryption simply runs encryption again with the same key.
		return Encryption(encryptedVal, key);
	}
	
	public byte[] Encryption(byte[] encryptedVal, byte[] key)
	{
		// The first 4 bytes of the value are XORed with the first 4 bytes of the key, so both
		// arrays need at least 4 bytes.
		return BitConverter.GetBytes(BitConverter.ToUInt32(encryptedVal, 0) ^ BitConverter.ToUInt32(key, 0));
	}
	
	public float GetExpressionValue(byte[] value)
	{
		return BitConverter.ToSingle(value, 0);
	}
	
	public uint ToEncryptionValue(float value)
	{
		return BitConverter.ToUInt32(BitConverter.GetBytes(value), 0);
	}
	
	public byte NumberOfSetBits(byte[] value)
	{
		return BitUtil.CountBits(BitConverter.ToUInt32(value, 0));
	}
}

class IntEncryptionAlgorithm : EncryptionAlgorithm<int>
{
	
	public byte[] Decryption(byte[] encryptedVal, byte[] key)
	{
		return Encryption(encryptedVal, key);
	}
	
	public byte[] Encryption(byte[] encryptedVal, byte[] key)
	{
		return BitConverter.GetBytes(BitConverter.ToUInt32(encryptedVal, 0) ^ BitConverter.ToUInt32(key, 0));
	}
	
	public int GetExpressionValue(byte[] value)
	{
		return BitConverter.ToInt32(value, 0);
	}
	
	public byte NumberOfSetBits(byte[] value)
	{
		return BitUtil.CountBits(BitConverter.ToUInt32(value, 0));
	}
}


class Int64EncryptionAlgorithm : EncryptionAlgorithm<Int64>
{

	public byte[] Decryption(byte[] encryptedVal, byte[] key)
	{
		return Encryption(encryptedVal, key);
	}
	
	public byte[] Encryption(byte[] encryptedVal, byte[] key)
	{
		// The 4-byte key is read as a float and widened to a double, giving an 8-byte mask for the
		// 64-bit value.
		byte[] doubleBytes = BitConverter.GetBytes((double)BitConverter.ToSingle(key, 0));
		UInt64 addKey = BitConverter.ToUInt64(doubleBytes, 0);
	
		return BitConverter.GetBytes(BitConverter.ToUInt64(encryptedVal, 0) ^ addKey );
	}
	
	public Int64 GetExpressionValue(byte[] value)
	{
		return BitConverter.ToInt64(value, 0);
	}
	
	public byte NumberOfSetBits(byte[] value)
	{
		// Bits are counted in both 32-bit halves. The total is at most 64, so it fits in a byte.
		return (byte)(BitUtil.CountBits(BitConverter.ToUInt32(value, 0)) + BitUtil.CountBits(BitConverter.ToUInt32(value, 4)));
	}
}


class HeapValueFloat : HeapValue<float>
{
	/// <summary>
	/// Bytes returns this live buffer, and its setter copies into it, so an array passed in is
	/// never kept.
	/// </summary>
	byte[] m_Val = new byte[4];
	
	public float Value
	{
		get
		{
			return BitConverter.ToSingle(m_Val, 0);
		}
		set
		{
			BitConverter.GetBytes(value).CopyTo(m_Val, 0);
		}
	}
	
	public byte[] Bytes
	{
		get
		{
			return m_Val;
		}
		set
		{
			value.CopyTo(m_Val, 0);
		}
	}

}

class HeapValueByte: HeapValue<byte>
{
	byte m_Val;
	
	public byte Value
	{
		get
		{
			return m_Val;
		}
		set
		{	
			m_Val = value;
		}
	}
	
	public byte[] Bytes
	{
		get
		{
			// Unlike the other holders, this getter builds a new one-byte array on each read.
			return new byte[]{m_Val};
		}
		set
		{
			m_Val = value[0];
		}
	}
}

class HeapValueInt: HeapValue<int>
{
	byte[] m_Val = new byte[4];
	
	public int Value
	{
		get
		{
			return BitConverter.ToInt32(m_Val, 0);
		}
		set
		{	
			BitConverter.GetBytes(value).CopyTo(m_Val, 0);
		}
	}
	
	public byte[] Bytes
	{
		get
		{
			return m_Val;
		}
		set
		{
			value.CopyTo(m_Val, 0);
		}
	}
}

class HeapValueInt64: HeapValue<Int64>
{
	byte[] m_Val = new byte[8];
	
	public Int64 Value
	{
		get
		{
			return BitConverter.ToInt64(m_Val, 0);
		}
		set
		{	
			BitConverter.GetBytes(value).CopyTo(m_Val, 0);
		}
	}
	
	public byte[] Bytes
	{
		get
		{
			return m_Val;
		}
		set
		{
			value.CopyTo(m_Val, 0);
		}
	}
}


class SafeFloat : SafeValue<float, float, HeapValueFloat, FloatEncryptionAlgorithm>
{

}



class SafeBoolean : SafeValue<bool, int, HeapValueInt, IntEncryptionAlgorithm>
{
	public void Set(bool oValue)
	{
		// true is stored as 1 and false as 0. Get still returns the int.
		int iValue = oValue == true ? 1 : 0;
		
		base.Set (iValue);
	}
}

class SafeInt : SafeValue<int, int, HeapValueInt, IntEncryptionAlgorithm>
{

}

class SafeInt64 : SafeValue<Int64, Int64, HeapValueInt64, Int64EncryptionAlgorithm>
{

}

class SafeValue<ValueType, ProtectedType, HeapValueType, EncryptionType>
	where ValueType : struct
	where ProtectedType : struct
where HeapValueType : HeapValue<ProtectedType>, new ()
where EncryptionType : EncryptionAlgorithm<ProtectedType>, new ()
{
	public HeapValueType value = new HeapValueType();
	public HeapValueType cloned = new HeapValueType();
	public HeapValueType encryped = new HeapValueType();
	public HeapValueByte parity = new HeapValueByte();
	public HeapValueFloat time = new HeapValueFloat();
	/// <summary>
	/// Once set, this flag never goes back to false.
	/// </summary>
	public bool hacked = false;
	
	public static EncryptionType EncryptionAlgorythm = new EncryptionType();
	
	public SafeValue()
	{
		// Even a fresh instance gets a full set of copies, so its first Scan finds them
		// consistent.
		Set(default(ProtectedType));
		Scan();
	}
	
	public virtual void Set(ProtectedType a)
	{
		// Scanning before overwriting records any tampering since the last access before the new
		// copies replace it.
		hacked |= Scan();
		
		// Each Set uses a new key taken from the current fixed time.
		time.Value = Time.fixedTime;
		value.Value = a;
		cloned.Value = a;
		
		encryped.Bytes = EncryptionAlgorythm.Encryption(value.Bytes, time.Bytes);
		parity.Value = EncryptionAlgorythm.NumberOfSetBits(encryped.Bytes);
	}
	
	public virtual ProtectedType Get()
	{
		hacked |= Scan();
		
		if(hacked)
				Debug.LogError("Hacked");
		return value.Value;
	}
	
	public bool Scan()
	{
		if(!EqualCloned()) return true;
		if(!EqualEncryption()) return true;
		if(!EqualParity()) return true;
		
		return false;
	}
	
	public bool EqualCloned()
	{
		if(!cloned.Value.Equals(value.Value)) return false;
		return true;
	}
	
	
	public bool EqualEncryption()
	{
		if(!cloned.Bytes.SequenceEqual(EncryptionAlgorythm.Decryption(encryped.Bytes, time.Bytes))) return false;
		return true;
	}
	
	public bool EqualParity()
	{
		if(EncryptionAlgorythm.NumberOfSetBits(encryped.Bytes) != parity.Value) return false;
		return true;
	}
	
	public ProtectedType GetSafty()
	{
		// The assignment keeps hacked sticky, so after one mismatch every later call returns the
		// default.
		if(hacked|=Scan()) return default(ProtectedType);
		return value.Value;
	}
		
}
