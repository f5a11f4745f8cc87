/*
 * Same shape as IDeepCopy, but the method is named DeepCopy; a class may implement both.
 */
namespace RALVONO.Staff.Shared
{
	public interface IDeepCopyable
	{
		object DeepCopy();
	}
}
