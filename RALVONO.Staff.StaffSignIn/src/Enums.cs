/*
 * Integer-valued enums for the sign-in input mode and the ordering of the sign-in list.
 */
namespace RALVONO.Staff.StaffSignIn {
	public enum InterfaceType : int {
		Keyboard = 1,
		ScreenTouch = 2,
		FingerPrint = 3,
	}

	public enum SignInSort : int {
		ByName = 2,
		BySignInTime = 3,
		ByReverseSignInTime = 4,
	}
}
