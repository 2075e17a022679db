using System.Collections;

namespace Dbasic {
	/// <summary>
	/// The program's controls and objects by name.
	/// </summary>
	public class CHtControls : Hashtable {
	}

	/// <summary>
	/// The type of b4p.numbersCompare.
	/// </summary>
	public class CCompareNumbers {
	}
}
