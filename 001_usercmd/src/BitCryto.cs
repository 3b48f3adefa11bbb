/*
 * Decodes each byte by subtracting the next value from a key array that restarts at its first
 * entry after the last one, wrapping results into 0–255; Reset restarts the key sequence.
 */
using UnityEngine;

public class BitCryto
{
	private short[] crytoKey;

	private int offsetOfKey;

	public BitCryto(short[] sKey)
	{
		crytoKey = sKey;
	}

	public byte Decode(byte inputByte)
	{
		if (offsetOfKey >= crytoKey.Length)
			offsetOfKey = 0;
		short shortKey = crytoKey[offsetOfKey];

		offsetOfKey++;
		// Example: input 10 with key 20 gives -10, which becomes 246.
		short curIndex = (short)(inputByte - shortKey);
		if (curIndex < 0)
			curIndex += 256;		
		return (byte)curIndex;
	}

	public void Reset()
	{
		offsetOfKey = 0;
	}
}
