// A stand-in for Boo's runtime: only what the scripts call.
namespace Boo.Lang.Runtime {
	public static class RuntimeServices {
		public static string op_Addition (string lhs, string rhs) {
			return lhs + rhs;
		}
	}
}
