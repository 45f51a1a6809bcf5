using System;
using System.Windows.Forms;
using Microsoft.Win32;


namespace SView5{
  public partial class Main : Form{

    private void CheckVersionMode0111(){
      CheckVersionInBackground("http://www.sview-updates.example/data/sview5_pad_file.xml", 0, 1, 1, 1);
      if (checkVersion != 0){
        do{
          System.Threading.Thread.Sleep(50);
        } while (checkVersion != 0);
      }
    }

    private void CheckVersionMode0100(){
      CheckVersionInBackground("http://www.sview-updates.example/data/sview5_pad_file.xml", 0, 1, 0, 0);
      if (checkVersion != 0){
        do{
          System.Threading.Thread.Sleep(50);
        } while (checkVersion != 0);
      }
    }

    private void CheckVersionMode1111(){
      CheckVersionInBackground("http://www.sview-updates.example/data/sview5_pad_file.xml", 1, 1, 1, 1);
      if (checkVersion != 0){
        do{
          System.Threading.Thread.Sleep(50);
        } while (checkVersion != 0);
      }
    }


    private void HK_HotKeyPressed(int ID){
      EventArgs c = new EventArgs();
      toolStripButtonScreenshot_Click(this, c);
    }

    private void GetGSDirectory(){
    }

    private void InitializeComponent(){
      this.components = new System.ComponentModel.Container();
      this.SuspendLayout();
      this.ClientSize = new System.Drawing.Size(800, 600);
      this.Name = "Main";
      this.Text = "SView5";
      this.ResumeLayout(false);
    }

  } //end - class Main : Form
} //end - namespace SView5
