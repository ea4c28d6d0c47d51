/*
 * Delegate QueryDataItemHandler, whose name differs from its file name, receives a query result.
 */
namespace Common
{
    public delegate void QueryDataItemHandler(TypeQueryDataItemResult result);
}
