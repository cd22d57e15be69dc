// Stand-in for DevExpress: namespaces that the program imports without calling anything in them yet;
// each holds one empty type so that the namespace exists.
namespace DevExpress.BonusSkins { public static class BonusSkins { } }
namespace DevExpress.Data.Filtering { public abstract class CriteriaOperator { } }
namespace DevExpress.XtraPrinting.Localization { public class PreviewLocalizer { } }
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo { public class GridHitInfo { } }
