using System;
using System.Reflection;
using System.Windows.Forms;
using MySqlConnector;
using RALVONO.Staff.Shared;
using RALVONO.Staff.StaffSignIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RALVONO.Staff.Tests
{
	/// <summary>
	/// The program's CSignInApp set up as a kiosk at top workplace 10 against the stand-in, the
	/// stand-in's database, and calls of the forms' own handlers.
	/// </summary>
	internal static class Kiosk
	{
		private static CSignInApp _app;

		public static CSignInApp App
		{
			get
			{
				if (_app == null)
				{
					SetUpRegistry();
					CSignInApp.GetInstance.InitializeData();
					_app = CSignInApp.GetInstance;
				}
				_app.Settings.Load(_app.Registry, _app.DALC);
				_app.Settings.ConfirmOnClose = false;
				return _app;
			}
		}

		/// <summary>
		/// The kiosk's registry values: the stand-in's address and top workplace 10.
		/// </summary>
		public static void SetUpRegistry()
		{
			CRegistryAccess reg = CSignInApp.GetInstance.Registry;
			reg.SetStringRegistryValue("AppServerUrl1", "tcp://127.0.0.1:{2}/AppServer{1}.rem");
			reg.SetStringRegistryValue("AppServerUrl1Label", "Lokal");
			reg.SetStringRegistryValue("AppServerPreferenceList", "1");
			reg.SetStringRegistryValue("PortV77si", "52731");
			reg.SetIntRegistryValue("AppServerCurrent", 1);
			reg.SetStringRegistryValue("TopWorkPlace", "10");
			reg.SetStringRegistryValue("SignInClientGUID", Guid.NewGuid().ToString());
		}

		/// <summary>
		/// Marks the kiosk offline without starting its background check for the server.
		/// </summary>
		public static void SetOffline(bool bOffline)
		{
			typeof(CSignInApp).GetField("_isOffline", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(App, bOffline);
		}

		/// <summary>
		/// Runs SQL on the stand-in's database, e.g. to change a setting or a time on the server.
		/// </summary>
		public static object Sql(string sSQL, params object[] parameters)
		{
			using (MySqlConnection con = new MySqlConnection("Server=127.0.0.1;Port=3307;User ID=staff;Password=staff;Database=staff"))
			using (MySqlCommand cmd = new MySqlCommand(sSQL, con))
			{
				con.Open();
				for (int i = 0; i + 1 < parameters.Length; i += 2)
					cmd.Parameters.AddWithValue((string)parameters[i], parameters[i + 1]);
				return cmd.ExecuteScalar();
			}
		}

		/// <summary>
		/// Sets a setting of the kiosk's top workplace on the server.
		/// </summary>
		public static void Setting(string sKey, string sValue)
		{
			Sql("UPDATE TSettings SET sValue = @v WHERE nWorkPlaceID = @w AND sKey = @k", "@v", sValue, "@w", 10, "@k", sKey);
		}

		/// <summary>
		/// No sign-in is open on the server, so each test starts from the same state.
		/// </summary>
		public static void SignAllOut()
		{
			Sql("UPDATE TSignInBreaks SET dtEnd = NOW() WHERE dtEnd IS NULL; UPDATE TSignIns SET dtEnd = NOW(), nCurrentStatus = @s WHERE dtEnd IS NULL", "@s", (byte)SignInStatus.SignedOut);
		}

		private static readonly System.Collections.Generic.List<Form> _shown = new System.Collections.Generic.List<Form>();

		/// <summary>
		/// Shows the form after stopping the timers of the forms earlier tests showed, which keep
		/// running after those forms are disposed.
		/// </summary>
		public static T Show<T>(T form) where T : Form
		{
			foreach (Form old in _shown)
				for (Type t = old.GetType(); t != null; t = t.BaseType)
					foreach (FieldInfo fi in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (fi.FieldType == typeof(Timer) && fi.GetValue(old) != null)
							((Timer)fi.GetValue(old)).Stop();
			_shown.Add(form);
			form.Show();
			Application.DoEvents();
			return form;
		}

		public static object Call(object target, string sMethod, params object[] args)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo mi = t.GetMethod(sMethod, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
				if (mi != null)
				{
					object res = mi.Invoke(target, args);
					Application.DoEvents();
					return res;
				}
			}
			throw new MissingMethodException(target.GetType().Name, sMethod);
		}

		public static T Field<T>(object target, string sField)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo fi = t.GetField(sField, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (fi != null)
					return (T)fi.GetValue(target);
			}
			throw new MissingFieldException(target.GetType().Name, sField);
		}

		/// <summary>
		/// Types the code into the named text box and presses Enter, as the keyboard form gets it.
		/// </summary>
		public static void Enter(Form form, string sTextBox, string sCode)
		{
			Field<TextBox>(form, sTextBox).Text = sCode;
			Call(form, sTextBox + "_KeyDown", form, new KeyEventArgs(Keys.Return));
		}
	}
}
