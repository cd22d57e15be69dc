using MyLibrary;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VALSAVIO.Genel;

namespace VALSAVIO.Tests
{
    /// <summary>Test data written through MyConnect, and the forms' private controls read by reflection.</summary>
    static class Yardimci
    {
        /// <summary>Runs sql with @p0, @p1 ... bound to degerler; {0} in sql is the firm code. Returns the scalar as int.</summary>
        public static int Sql(string sql, params object[] degerler)
        {
            var args = degerler.Select((d, i) => new MyConnect.KomutArgumanlari { Parametre = d, ParametreAdi = "@p" + i }).ToArray();
            int sonuc = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, sql.Replace("{0}", clsGenel.User.firmaBilgileri.FirmaKodu), CommandType.Text, 60, out MyConnect.Instance.exp, args);
            if (MyConnect.Instance.exp != null) throw MyConnect.Instance.exp;
            return sonuc;
        }

        /// <summary>Six characters that make a test's codes and numbers unique.</summary>
        public static string Kisa() { return Guid.NewGuid().ToString("N").Substring(0, 6); }

        /// <summary>Storemen 2 and 3 of depot 1 (TURU 5), once.</summary>
        public static void Depocular()
        {
            Sql("INSERT INTO LANRERO_KULLANICILAR (ID, UNVAN, TURU, DURUMU, DEPO_ID) SELECT 2, 'USTA ALİ', 5, 1, 1 FROM LANRERO_AMBARLAR WHERE ID = 1 AND NOT EXISTS (SELECT 1 FROM LANRERO_KULLANICILAR WHERE ID = 2)");
            Sql("INSERT INTO LANRERO_KULLANICILAR (ID, UNVAN, TURU, DURUMU, DEPO_ID) SELECT 3, 'USTA VELİ', 5, 1, 1 FROM LANRERO_AMBARLAR WHERE ID = 1 AND NOT EXISTS (SELECT 1 FROM LANRERO_KULLANICILAR WHERE ID = 3)");
        }

        /// <summary>Presses the unbound button column captioned baslik on row satir, as a click on it does.</summary>
        public static void ButonaBas(DevExpress.XtraGrid.Views.Grid.GridView gv, int satir, string baslik)
        {
            gv.FocusedRowHandle = satir;
            var edit = gv.Columns.First(c => c.Caption == baslik).ColumnEdit;
            edit.GetType().GetMethod("RaiseButtonClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(edit, null);
        }

        public static readonly Action<Form> Evet = f => f.DialogResult = DialogResult.Yes;

        /// <summary>An answer run after the tick that found the window, so the windows it opens are answered too; the window is closed if left open.</summary>
        public static Action<Form> Sonra(Action<Form> yanit)
        {
            return f => f.BeginInvoke((Action)(() => { try { yanit(f); } finally { if (!f.IsDisposed && f.Visible) f.Close(); } }));
        }

        /// <summary>The IDs (first column) of the rows of the form's gridView1.</summary>
        public static int[] Listelenen(Form liste)
        {
            var gv = Alan<DevExpress.XtraGrid.Views.Grid.GridView>(liste, "gridView1");
            return Enumerable.Range(0, gv.RowCount).Select(i => Convert.ToInt32(gv.GetRowCellValue(i, gv.Columns[0]))).ToArray();
        }

        public static T Alan<T>(object nesne, string ad)
        {
            return (T)nesne.GetType().GetField(ad, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(nesne);
        }

        /// <summary>Focuses the row of the form's gridView1 whose first column is id; returns the row.</summary>
        public static int Odakla(Form form, int id)
        {
            var gv = Alan<DevExpress.XtraGrid.Views.Grid.GridView>(form, "gridView1");
            int satir = Enumerable.Range(0, gv.RowCount).Single(i => Convert.ToInt32(gv.GetRowCellValue(i, gv.Columns[0])) == id);
            gv.FocusedRowHandle = satir;
            return satir;
        }

        /// <summary>Clicks a button of the form: a ribbon item by its field name or a button by its text.</summary>
        public static void Tikla(Form form, string ad)
        {
            var alan = form.GetType().GetField(ad, BindingFlags.Instance | BindingFlags.NonPublic);
            if (alan?.GetValue(form) is DevExpress.XtraBars.BarItem item) { item.PerformClick(); return; }
            Kontroller(form).OfType<Button>().First(b => b.Name == ad || b.Text == ad).PerformClick();
        }

        static IEnumerable<Control> Kontroller(Control c)
        {
            foreach (Control k in c.Controls)
            {
                yield return k;
                foreach (var a in Kontroller(k)) yield return a;
            }
        }

        public static T AcikForm<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().Last();
        }
    }

    /// <summary>
    /// Answers the modal windows (dialogs, message boxes) that the code under test opens, in order:
    /// each answer gets the new window once it shows; a window with no answer left is closed.
    /// </summary>
    sealed class DialogYanitlayici : IDisposable
    {
        readonly Queue<Action<Form>> yanitlar;
        readonly HashSet<Form> gorulen;
        readonly Timer zamanlayici = new Timer { Interval = 100 };
        public readonly List<string> Gorulen = new List<string>();

        public DialogYanitlayici(params Action<Form>[] yanitlar)
        {
            this.yanitlar = new Queue<Action<Form>>(yanitlar);
            gorulen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            zamanlayici.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Visible || !f.Modal || !gorulen.Add(f)) continue;
                    Gorulen.Add(f.GetType().Name + ": " + f.Text);
                    if (this.yanitlar.Count > 0) this.yanitlar.Dequeue()(f); else f.Close();
                }
            };
            zamanlayici.Start();
        }

        public void Dispose() { zamanlayici.Dispose(); }
    }
}
