/*
 * Checks a string against one of the AllowedResult rules, converts it to int or decimal where the
 * rule is numeric, and returns an error text on failure. The shorter Validate overloads discard
 * the outputs and call the four-argument one. The overload with bounds handles IntegerInRange and
 * DecimalInRange itself and passes every other rule on to the four-argument one. Error texts come
 * from MultiLang.ml.ml_string with a numeric id and a default text.
 */
using System;

namespace RALVONO.Staff.Shared {
	public class CStringValidater {
		public enum AllowedResult {
			Any,
			AnyInt,
			AnyDecimal,
			NonEmptyText,
			PositiveIntOrZero,
			PositiveIntNotZero,
			NegativeIntOrZero,
			NegativeIntNotZero,
			PositiveDecimalOrZero,
			PositiveDecimalNotZero,
			NegativeDecimalOrZero,
			NegativeDecimalNotZero,
			IntegerInRange,
			DecimalInRange,
			Email
		}

		public CStringValidater() {
		}

		public static bool Validate(string sInput, AllowedResult allowedResult) {
			object oTmp;
			string sTmp;
			return Validate(sInput, allowedResult, out sTmp, out oTmp);
		}
		public static bool Validate(string sInput, AllowedResult allowedResult, out string sError) {
			object oTmp;
			return Validate(sInput, allowedResult, out sError, out oTmp);
		}
		public static bool Validate(string sInput, AllowedResult allowedResult, out string sError, out object oConvertedValue) {
			bool bRes = true;
			// The input string stays as the converted value unless a conversion succeeds, so a
			// failed parse leaves the string. A parse that succeeds but fails the sign test leaves
			// the number: "-3" for PositiveIntOrZero returns false with -3.
			oConvertedValue = sInput;
			sError = "";
			switch ( allowedResult ) {
				case AllowedResult.Any:
					return true;
				case AllowedResult.AnyInt:
					try {
						// Convert.ToInt32 turns a null string into 0, so null passes here. Format
						// and overflow errors are caught and reported as a failure.
						oConvertedValue = Convert.ToInt32(sInput);
					}
					catch {
						sError = MultiLang.ml.ml_string(2, "Indtast et heltal");
						return false;
					}
					return true;
				case AllowedResult.AnyDecimal:
					try {
						oConvertedValue = CConvertUtils.ToDecimal(sInput);
					}
					catch {
						bRes = false;
					}
					if ( !bRes ) {
						sError = MultiLang.ml.ml_string(3, "Indtast et tal");
					}
					return bRes;
				case AllowedResult.NonEmptyText:
					// Only the length is checked, so text made only of whitespace passes.
					if ( sInput.Length == 0 ) {
						sError = MultiLang.ml.ml_string(4, "Feltet skal udfyldes");
						return false;
					}
					return true;
				case AllowedResult.PositiveIntOrZero:
					try {
						oConvertedValue = Convert.ToInt32(sInput);
						bRes = ((int)oConvertedValue >= 0);
					}
					catch {
						bRes = false;
					}
					if ( !bRes ) {
						sError = MultiLang.ml.ml_string(5, "Indtast et positivt heltal eller 0");
					}
					return bRes;
				case AllowedResult.PositiveIntNotZero:
					try {
						oConvertedValue = Convert.ToInt32(sInput);
						bRes = ((int)oConvertedValue > 0);
					}
					catch {
						bRes = false;
					}
					if ( !bRes ) {
						sError = MultiLang.ml.ml_string(6, "Indtast et tal større end 0");
					}
					return bRes;
				case AllowedResult.NegativeIntOrZero:
					try {
						oConvertedValue = Convert.ToInt32(sInput);
						bRes = ((int)oConvertedValue <= 0);
					}
					catch {
						bRes = false;
					}
					if ( !bRes ) {
						sError = MultiLang.ml.ml_string(7, "Indtast et negativt heltal eller 0");
					}
					return bRes;
				case AllowedResult.NegativeIntNotZero:
					try {
						oConvertedValue = Convert.ToInt32(sInput);
						bRes = ((int)oConvertedValue < 0);
					}
					catch {
						bRes = false;
					}
					if ( !bRes ) {
						sError = MultiLang.ml.ml_string(8, "Indtast et negativt heltal");
					}
					return bRes;
				case AllowedResult.PositiveDecimalOrZero:
					try {
						oConvertedValue = CConvertUtils.ToDecimal(sInput);
						bRes = ((decimal)oConvertedValue >= 0.0M);
					}
					catch {
						bRes = false;
					}
					if ( !bRes ) {
						sError = MultiLang.ml.ml_string(3, "Indtast et tal");
					}
					return bRes;
				case AllowedResult.PositiveDecimalNotZero:
					try {
						oConvertedValue = CConvertUtils.ToDecimal(sInput);
						bRes = ((decimal)oConvertedValue > 0.0M);
					}
					catch {
						bRes = false;
					}
					if ( !bRes ) {
						sError = MultiLang.ml.ml_string(6, "Indtast et tal større end 0");
					}
					return bRes;
				case AllowedResult.NegativeDecimalOrZero:
					try {
						oConvertedValue = CConvertUtils.ToDecimal(sInput);
						bRes = ((decimal)oConvertedValue <= 0.0M);
					}
					catch {
						bRes = false;
					}
					if ( !bRes ) {
						sError = MultiLang.ml.ml_string(9, "Indtast et negativt tal eller 0");
					}
					return bRes;
				case AllowedResult.NegativeDecimalNotZero:
					try {
						oConvertedValue = CConvertUtils.ToDecimal(sInput);
						bRes = ((decimal)oConvertedValue < 0.0M);
					}
					catch {
						bRes = false;
					}
					if ( !bRes ) {
						sError = MultiLang.ml.ml_string(10, "Indtast et negativt tal");
					}
					return bRes;
				case AllowedResult.Email:
					try {
						// An exception thrown by the email check counts as an invalid address.
						bRes = CParseUtils.IsValidEmail(sInput);		
					}
					catch {
						bRes = false;
					}
					if ( !bRes ) {
						sError = MultiLang.ml.ml_string(11, "Email adressen er ugyldig");
					}
					return bRes;
				// IntegerInRange and DecimalInRange have no case here and land in default, which
				// returns true. Their range checks run only through the overload with bounds.
				default:
					return true;
			}
		}

		public static bool Validate(string sInput, AllowedResult allowedResult, object oMinVal, object oMaxVal, out string sError, out object oConvertedValue) {
			if ( allowedResult == AllowedResult.DecimalInRange ) {
				// The converted value starts at zero here, not at the input string as in the other
				// overload.
				oConvertedValue = 0.0M;
				bool bRes = true;
				try {
					oConvertedValue = CConvertUtils.ToDecimal(sInput);
					// Both bounds are inclusive and must be boxed decimals. A bound of another
					// type makes the unboxing cast throw, and the catch turns that into false.
					// Example: "7" with bounds 1 and 10 passes, while "10.5" fails.
					bRes = ((decimal)oConvertedValue >= (decimal)oMinVal) && ((decimal)oConvertedValue <= (decimal)oMaxVal);
				}
				catch {
					bRes = false;
				}
				if ( !bRes ) {
					sError = MultiLang.ml.ml_string(12, "Indtast et tal imellem ") + oMinVal.ToString() + MultiLang.ml.ml_string(13, " og ") + oMaxVal.ToString();
				}
				else {
					sError = "";
				}
				return bRes;
			}
			if ( allowedResult == AllowedResult.IntegerInRange ) {
				oConvertedValue = 0;
				bool bRes = true;
				try {
					oConvertedValue = Convert.ToInt32(sInput);
					// Same inclusive test, with bounds that must be boxed ints. Text such as "2.5"
					// fails the conversion and returns false.
					bRes = ((int)oConvertedValue >= (int)oMinVal) && ((int)oConvertedValue <= (int)oMaxVal);
				}
				catch {
					bRes = false;
				}
				if ( !bRes ) {
					sError = MultiLang.ml.ml_string(14, "Indtast et heltal imellem ") + oMinVal.ToString() + MultiLang.ml.ml_string(13, " og ") + oMaxVal.ToString();
				}
				else {
					sError = "";
				}
				return bRes;
			}
			return Validate(sInput, allowedResult, out sError, out oConvertedValue);
		}
	}
}
