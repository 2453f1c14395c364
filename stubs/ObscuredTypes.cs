// Stand-in for Anti-Cheat Toolkit's obscured types, not the library: each holds its value as given,
// with no encryption and no decoding.
namespace CodeStage.AntiCheat.ObscuredTypes {
	public struct ObscuredBool {
		bool value;
		public static implicit operator ObscuredBool(bool b) { return new ObscuredBool { value = b }; }
		public static implicit operator bool(ObscuredBool o) { return o.value; }
	}

	public struct ObscuredString {
		string value;
		public static implicit operator ObscuredString(string s) { return new ObscuredString { value = s }; }
		public static implicit operator string(ObscuredString o) { return o.value; }
	}
}
