// Stand-in for the Perlin noise script of Unity's procedural examples: Ken Perlin's improved 3-D gradient noise
// (2002), with his reference permutation, so the same input always gives the same value (about -1..1).
using System;

public class Perlin
{
	static readonly int[] permutation =
	{
		151, 160, 137, 91, 90, 15, 131, 13, 201, 95, 96, 53, 194, 233, 7, 225, 140, 36, 103, 30, 69, 142,
		8, 99, 37, 240, 21, 10, 23, 190, 6, 148, 247, 120, 234, 75, 0, 26, 197, 62, 94, 252, 219, 203, 117,
		35, 11, 32, 57, 177, 33, 88, 237, 149, 56, 87, 174, 20, 125, 136, 171, 168, 68, 175, 74, 165, 71,
		134, 139, 48, 27, 166, 77, 146, 158, 231, 83, 111, 229, 122, 60, 211, 133, 230, 220, 105, 92, 41,
		55, 46, 245, 40, 244, 102, 143, 54, 65, 25, 63, 161, 1, 216, 80, 73, 209, 76, 132, 187, 208, 89,
		18, 169, 200, 196, 135, 130, 116, 188, 159, 86, 164, 100, 109, 198, 173, 186, 3, 64, 52, 217, 226,
		250, 124, 123, 5, 202, 38, 147, 118, 126, 255, 82, 85, 212, 207, 206, 59, 227, 47, 16, 58, 17, 182,
		189, 28, 42, 223, 183, 170, 213, 119, 248, 152, 2, 44, 154, 163, 70, 221, 153, 101, 155, 167, 43,
		172, 9, 129, 22, 39, 253, 19, 98, 108, 110, 79, 113, 224, 232, 178, 185, 112, 104, 218, 246, 97,
		228, 251, 34, 242, 193, 238, 210, 144, 12, 191, 179, 162, 241, 81, 51, 145, 235, 249, 14, 239,
		107, 49, 192, 214, 31, 181, 199, 106, 157, 184, 84, 204, 176, 115, 121, 50, 45, 127, 4, 150, 254,
		138, 236, 205, 93, 222, 114, 67, 29, 24, 72, 243, 141, 128, 195, 78, 66, 215, 61, 156, 180
	};

	readonly int[] p = new int[512];

	public Perlin()
	{
		for (int i = 0; i < 512; i++) p[i] = permutation[i & 255];
	}

	public float Noise(float x, float y, float z)
	{
		double fx = Math.Floor(x), fy = Math.Floor(y), fz = Math.Floor(z);
		int X = (int)fx & 255, Y = (int)fy & 255, Z = (int)fz & 255;
		double dx = x - fx, dy = y - fy, dz = z - fz;
		double u = Fade(dx), v = Fade(dy), w = Fade(dz);
		int A = p[X] + Y, AA = p[A] + Z, AB = p[A + 1] + Z;
		int B = p[X + 1] + Y, BA = p[B] + Z, BB = p[B + 1] + Z;
		double result = Lerp(w,
			Lerp(v, Lerp(u, Grad(p[AA], dx, dy, dz), Grad(p[BA], dx - 1, dy, dz)),
				Lerp(u, Grad(p[AB], dx, dy - 1, dz), Grad(p[BB], dx - 1, dy - 1, dz))),
			Lerp(v, Lerp(u, Grad(p[AA + 1], dx, dy, dz - 1), Grad(p[BA + 1], dx - 1, dy, dz - 1)),
				Lerp(u, Grad(p[AB + 1], dx, dy - 1, dz - 1), Grad(p[BB + 1], dx - 1, dy - 1, dz - 1))));
		return (float)result;
	}

	static double Fade(double t)
	{
		return t * t * t * (t * (t * 6 - 15) + 10);
	}

	static double Lerp(double t, double a, double b)
	{
		return a + t * (b - a);
	}

	// The dot product of (x, y, z) with one of the 12 cube-edge gradients the hash picks.
	static double Grad(int hash, double x, double y, double z)
	{
		int h = hash & 15;
		double u = h < 8 ? x : y;
		double v = h < 4 ? y : (h == 12 || h == 14 ? x : z);
		return ((h & 1) == 0 ? u : -u) + ((h & 2) == 0 ? v : -v);
	}
}
