using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;

internal sealed class Fnv1aHasher
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static uint ComputeStringHash(string s)
	{
        // A null input gives 0, while an empty string gives the offset basis 2166136261.
        uint result = 0u;
        if (s != null)
        {
            result = 2166136261u;
            for (int i = 0; i < s.Length; i++)
            {
                // This is the FNV-1a step: XOR the character in, then multiply by the FNV prime.
                // The multiply wraps modulo 2^32 under the default unchecked arithmetic.
                result = (s[i] ^ result) * 16777619u;
            }
        }
        return result;
	}
}
