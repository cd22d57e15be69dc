/*
 * Starts the Windows Forms application. It signs the user in from App.config and the database, and
 * runs frmAnaMenu only when sign-in succeeds; otherwise it shows the error and exits.
 */
using MyLibrary;
using System;
using System.Configuration;
using System.Data;
using System.Windows.Forms;
using VALSAVIO.Genel;

namespace VALSAVIO
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (!OturumuAc())
            {
                // When exp is null, the ?. leaves only the first line of the message.
                MessageBox.Show("Kullanıcı bilgileri okunamadı.\n" + MyConnect.Instance.exp?.Message, "VALSAVIO", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Application.Run(new frmAnaMenu());
        }

        /// <summary>
        /// App.config'teki bağlantı, firma ve kullanıcı ile clsGenel'i doldurur; kullanıcı veritabanından okunur.
        /// </summary>
        public static bool OturumuAc()
        {
            clsGenel.MyConnect = ConfigurationManager.ConnectionStrings["VALSAVIO"].ConnectionString;
            // Enum.Parse throws when Firma is missing or is not a FirmaSecimi name, rather than
            // returning false.
            clsGenel.SecilenFirma = (clsGenel.FirmaSecimi)Enum.Parse(typeof(clsGenel.FirmaSecimi), ConfigurationManager.AppSettings["Firma"]);
            clsGenel.User.firmaBilgileri.FirmaKodu = ConfigurationManager.AppSettings["FirmaKodu"];

            // The LEFT OUTER JOIN keeps the user row even when DEPO_ID matches no LANRERO_AMBARLAR
            // row, leaving FIRMA_ID null.
            DataTable dt = MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, "SELECT KL.ID, KL.UNVAN, KL.DEPO_ID, AM.FIRMA_ID FROM LANRERO_KULLANICILAR AS KL LEFT OUTER JOIN LANRERO_AMBARLAR AS AM ON KL.DEPO_ID = AM.ID WHERE KL.ID = @ID", CommandType.Text, 60, out MyConnect.Instance.exp,
                new MyConnect.KomutArgumanlari { Parametre = ConfigurationManager.AppSettings["KullaniciID"]._ToIntegerR(), ParametreAdi = "@ID" });
            if (dt.Rows.Count == 0)
                return false;

            // Columns are read by position in SELECT order, so reordering the query's columns
            // shifts these assignments.
            clsGenel.User.ID = dt.Rows[0][0]._ToIntegerR();
            clsGenel.User.UNVAN = dt.Rows[0][1]._ToString();
            clsGenel.User.ambarBilgileri.DEPO_ID = dt.Rows[0][2]._ToIntegerR();
            clsGenel.User.firmaBilgileri.FirmaID = dt.Rows[0][3]._ToIntegerR();
            return true;
        }
    }
}
