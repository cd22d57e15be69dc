// Stand-in for DevExpress (DevExpress.Data): the data enums that the grid columns take.
namespace DevExpress.Data
{
    public enum UnboundColumnType { Bound, Object }
    public enum SummaryItemType { Sum }
}
