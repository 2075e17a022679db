using System;

namespace Dbasic {
	/// <summary>
	/// Brings modified mathematical calculations to PowerBasic.
	/// </summary>
	/// <remarks>Compile this asmembly to a DLL. Use the command 'RegisterCLR' with this DLL on each Device to use the commands.</remarks>
	public struct DDouble {
		private double d;
		public DDouble(double d) { this.d = d; }
		/// <summary>
		/// Multiplying a double by a DDouble raises a to the power b, e.g. 2 * new DDouble(3) gives
		/// 8.
		/// </summary>
		public static double operator *(double a, DDouble b) {
			return Math.Pow(a, b);
		}
		/// <summary>
		/// The implicit conversion lets b be passed straight to Math.Pow.
		/// </summary>
		public static implicit operator double(DDouble m) { return m.d; }
	}
}
