/*
 * Declares an interface whose implementers expose one read-only string, DSTableName.
 */
namespace Milanix.DataComponents
{
	public interface ICamelotTable
	{
		string DSTableName { get; }
	}
}
