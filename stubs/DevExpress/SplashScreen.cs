// Stand-in for DevExpress (DevExpress.XtraSplashScreen and DevExpress.XtraWaitForm): a small
// "please wait" window shown without blocking while a screen loads its data, then closed.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;

namespace DevExpress.XtraWaitForm
{
    /// <summary>Base of the program's wait forms: a caption over a description.</summary>
    public class WaitForm : XtraForm
    {
        private readonly Label caption = new Label { Dock = DockStyle.Top, Height = 30, TextAlign = ContentAlignment.BottomCenter, Font = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Bold) };
        private readonly Label description = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.TopCenter };

        public WaitForm()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(260, 70);
            Controls.Add(description);
            Controls.Add(caption);
        }

        public virtual void SetCaption(string caption) { this.caption.Text = caption; }
        public virtual void SetDescription(string description) { this.description.Text = description; }
    }
}

namespace DevExpress.XtraSplashScreen
{
    /// <summary>Shows one wait form at a time on the calling thread; Default talks to it.</summary>
    public class SplashScreenManager
    {
        private static Form form;

        public static SplashScreenManager Default { get; private set; }

        public static void ShowForm(Type formType)
        {
            CloseForm();
            form = (Form)Activator.CreateInstance(formType);
            form.TopMost = true;
            form.Show();
            Application.DoEvents(); // Mono paints a new window only from the message loop
            Default = new SplashScreenManager();
        }

        public static void CloseForm()
        {
            form?.Close();
            form?.Dispose();
            form = null;
            Default = null;
        }

        public void SetWaitFormCaption(string caption) { (form as WaitForm)?.SetCaption(caption); Application.DoEvents(); }
        public void SetWaitFormDescription(string description) { (form as WaitForm)?.SetDescription(description); Application.DoEvents(); }
    }
}
