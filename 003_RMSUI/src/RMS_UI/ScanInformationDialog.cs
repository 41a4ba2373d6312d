/*
 * Shows a modal ScanInformationForm centred on screen and on top, with the given title and text.
 * The cancel button is shown only when asked for, and the maximise and close buttons are hidden.
 * It then returns the result the form closed with.
 */
using System.Windows.Forms;

namespace RMS_UI {
    class ScanInformationDialog {
        private static DialogResult result;
        public static DialogResult ShowMessage(string title, string text, bool ShowCancel) {
            Forms.ScanInformationForm ScanForm=new Forms.ScanInformationForm();

            if(ShowCancel){
                ScanForm.button_cancel.Visible=true;
            }
            else{
                ScanForm.button_cancel.Visible=false;
            }

            ScanForm.StartPosition=FormStartPosition.CenterScreen;
            ScanForm.label_Title.Text=title;
            ScanForm.label1.Text=text;
            ScanForm.BringToFront();
            ScanForm.TopMost=true;
            ScanForm.button_maximize.Visible=false;
            ScanForm.Button_Close_Form.Visible=false;
            ScanForm.ShowBorders();
            ScanForm.ShowDialog();
            // The result is read before Dispose, since the form is released right after.
            result=ScanForm.DialogResult;
            ScanForm.Dispose();

            return (result);
        }
    }

}
