/*
 * Overloads that reject null input. Strings must also contain non-whitespace characters, and
 * arrays and lists must have at least one element.
 */
using System.Collections;

public class ValidateUtil {
	/// <summary>
	/// For example, "  " trims to empty and returns false.
	/// </summary>
	public static bool isValid(string str) {
		if(str == null 
			|| string.Empty.Equals(str.Trim())) {
			return false;
		}
		return true;
	}

	public static bool isValid(object obj) {
		if(obj == null) {
			return false;
		}
		return true;
	}

	public static bool isValid(object[] arr) {
		if(arr == null) { return false; }
		if(arr.Length == 0) { return false; }
		return true;
	}

	public static bool isValid(string[] arr) {
		if(arr == null) { return false; }
		if(arr.Length == 0) { return false; }
		return true;
	}

	public static bool isValid(IList arr) {
		if(arr == null) { return false; }
		if(arr.Count == 0) { return false; }
		return true;
	}
}
