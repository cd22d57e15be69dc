namespace VALSAVIO.Wait
{
    /// <summary>Genel bekleme formu: SplashScreenManager.ShowForm(typeof(wtGenel)) ile gösterilir.</summary>
    public class wtGenel : DevExpress.XtraWaitForm.WaitForm { }
}
