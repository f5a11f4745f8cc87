/*
 * Event handler delegates pairing a sender with one of the EventArgs subclasses from EventArgs.cs.
 */
namespace RALVONO.Staff.Shared
{
	public delegate void IntEventHandler(object sender, IntEventArg arg);
	public delegate void IntIntEventHandler(object sender, IntIntEventArg arg);
	public delegate void ObjectEventHandler(object sender, ObjectEventArg arg);
	public delegate void BoolStringEventHandler(object sender, BoolStringEventArg arg);
}
