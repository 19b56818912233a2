/*
 * Runs the program as a loop of three modal dialogs sharing one ViewClassRecordAdd: the set-up
 * dialog fills it, the recording window records into it through a ControllerClassRecord given the
 * same model, and the last dialog shows its RecordVideoFilePath and asks whether to record again.
 * Closing any of them other than with OK ends the program.
 */
using System;
using System.Windows.Forms;
using CYTAVIO.Authware.Controller;
using CYTAVIO.Authware.ViewModel;

namespace CYTAVIO.Authware
{
    internal static class Program
    {
        /// <summary>
        /// 程序入口：课程设置 → 录课 → 是否继续录课
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (!BusinessRule.CheckDb.CheckDbExist())
            {
                FrmAlert.Show("数据库文件不存在，程序无法启动！", null);
                return;
            }
            while (true)
            {
                // A new model on each pass, so a further lesson starts without the previous one's
                // name, folder or file.
                ViewClassRecordAdd model = new ViewClassRecordAdd();
                using (FrmClassRecordAdd frmClassRecordAdd = new FrmClassRecordAdd { Model = model })
                {
                    if (frmClassRecordAdd.ShowDialog() != DialogResult.OK) return;
                }
                using (FrmClassRecord frmClassRecord = new FrmClassRecord())
                {
                    new ControllerClassRecord(frmClassRecord) { Model = model };
                    // The recording window closes itself with OK once a recording is saved.
                    if (frmClassRecord.ShowDialog() != DialogResult.OK) return;
                }
                using (FrmContinueRecordConfirm frmContinue = new FrmContinueRecordConfirm { VideoPath = model.RecordVideoFilePath })
                {
                    if (frmContinue.ShowDialog() != DialogResult.OK) return;
                }
            }
        }
    }
}
