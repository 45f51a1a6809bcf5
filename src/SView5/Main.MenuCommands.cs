/*
 * Menu and button handlers on the main form drive a native image library through pointer calls.
 * Most handlers fetch the current graphics buffer, run one library operation on it, and show the
 * library's error string in the status label when the call returns non-zero. Directory navigation
 * shares a cached, sorted file enumerator keyed by loadRememberPath; the first/last and
 * back/forward lookups use it to set fileFirst, fileLast, fileBack, fileFwd and fileCur. Clipboard
 * import writes the clipboard bitmap to svtempfile and loads it with SV_Load. The polling loop and
 * the progress callback share sv_update_progress and sv_value_progress with the loaders through
 * volatile reads and writes.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime;
using System.ComponentModel;
using System.Collections;
using Microsoft.Win32;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Security.Cryptography;
using System.Runtime.Remoting;
using SVL = SView5.Module1;
using SVLP = SView5.Module1;
using SVSup = SView5.Module1;

namespace SView5
{
    public partial class Main : Form
    {
        /// <summary>
        /// Every metadata and colour-management control is first hidden or disabled. They reappear
        /// only when a buffer exists, the metadata option is checked, and the metadata block has
        /// content. A null buffer, an unchecked option or a null block therefore leaves all five
        /// controls off.
        /// </summary>
        unsafe void UpdateMetaStatus(SV_GfxBuffer* gfxb)
        {
            buttonMeta.Visible = false;
            buttonCM.Enabled = false;
            buttonCMApply.Enabled = false;
            buttonCMStrip.Enabled = false;
            buttonICCInfo.Visible = false;

            if (gfxb != null)
            {
                if (checkBoxMetaLoad.Checked) // show special metadata
                {
                    SVOSpecialInfo* svo = SVL.SV_GetMetaData();

                    if (svo != null)
                    {
                        // Any non-zero pointer or length among the EXIF, XMP, IPTC, JPEG comment
                        // or colour profile fields counts as metadata present, so one populated
                        // field is enough to show the button.
                        if (svo->exif_data != 0 ||
                            svo->exif_data_size != 0 ||
                            svo->raw_exif != 0 ||
                            svo->image_xmp_data != 0 ||
                            svo->image_xmp_data_len != 0 ||
                            svo->orig_xmp_data_len != 0 ||
                            svo->orig_xmp_data != 0 ||
                            svo->image_xmp_data_len2 != 0 ||
                            svo->image_xmp_data2 != 0 ||
                            svo->image_xmp_packet != 0 ||
                            svo->image_xmp_packet_len != 0 ||
                            svo->iptc_data != 0 ||
                            svo->IPTC_Header != 0 ||
                            svo->jpeg_comment_length != 0 ||
                            svo->jpeg_comment_text != 0 ||
                            svo->cms_data != 0 ||
                            svo->exif_datal != 0)
                        {
                            buttonMeta.Visible = true;
                        }

                        // The three colour-management buttons and the ICC info button depend only
                        // on cms_data. An image with EXIF but no profile shows the meta button
                        // with these still disabled.
                        if (svo->cms_data != 0)
                        {
                            buttonCM.Enabled = true;
                            buttonCMApply.Enabled = true;
                            buttonCMStrip.Enabled = true;
                            buttonICCInfo.Visible = true;
                        }
                    }
                }    
            }

            // Focus moves to the status button on every path, including the null-buffer one.
            buttonStatus.Focus();
        }

        /// <summary>
        /// Sets fileFirst and fileLast to the full paths of the first and last entries of the
        /// sorted listing of loadRememberPath. The listing is reused when dirCacheName matches the
        /// path. Otherwise a new enumerator is cached and fileCur is cleared, because it named a
        /// file in the previous folder.
        /// </summary>
        void GetFirstLastFile()
        {
            System.IO.DirectoryInfo di;
            IEnumerator FilesInDir;
            System.IO.FileInfo fi;
            string temp;
            int halt;
            string gotten;

            halt = 0;
            di = new System.IO.DirectoryInfo(loadRememberPath);
            gotten = dirCacheName;
            // The cache counts as valid only when a name and an enumerator are both stored and the
            // stored name equals the current path under a case-sensitive comparison.
            if (gotten != null && dirCache != null &&
                String.Compare(loadRememberPath, gotten) == 0)
            {
                FilesInDir = dirCache;
                // Reset rewinds the shared enumerator, which GetFwdBackFile may have left anywhere
                // in the listing.
                FilesInDir.Reset();
            }
            else
            {
                fileCur = null;
                FilesInDir = SortedFiles(di).GetEnumerator();
                dirCache = FilesInDir;
                dirCacheName = loadRememberPath;
            }

            // This MoveNext positions on the first entry, and the do-while reads Current before
            // testing anything, so the walk relies on the listing holding at least one entry.
            FilesInDir.MoveNext();

            do
            {
                fi = (FileInfo)FilesInDir.Current;

                halt++;
                
                // The first entry becomes fileFirst and every entry overwrites fileLast, so
                // fileLast ends as the final entry, in a folder with one file too.
                if (halt == 1)
                {
                    fileFirst = fi.FullName;
                }
                fileLast = fi.FullName;
            } while (FilesInDir.MoveNext());

            // fileCur holds only a bare file name, so the two full paths are cut after their last
            // directory separator before comparing. Clearing fileFirst or fileLast marks that the current
            // file is already at that end.
            if (fileCur != null)
            {
                temp = String.Copy(fileFirst);
                // The text after the last separator is kept, for example "C:\pics\a.jpg" becomes
                // "a.jpg". When no separator is present, LastIndexOf gives -1 and the whole string
                // is kept.
                temp = temp.Substring(temp.LastIndexOf(Path.DirectorySeparatorChar) + 1);

                if (String.Compare(fileCur, temp) == 0)
                {
                    fileFirst = null;
                }
                temp = String.Copy(fileLast);
                temp = temp.Substring(temp.LastIndexOf(Path.DirectorySeparatorChar) + 1);

                if (String.Compare(fileCur, temp) == 0)
                {
                    fileLast = null;
                }
            }
        }

        /// <summary>
        /// Locates fileCurrent in the sorted listing. fileBack receives the next eligible entry
        /// after it and fileFwd the entry before it, both as full paths. fileCur then records the
        /// name so an identical later call can return at once. When fileZip is set, its name
        /// replaces the argument.
        /// </summary>
        void GetFwdBackFile(String fileCurrent)
        {
            System.IO.DirectoryInfo di;
            IEnumerator FilesInDir;
            System.IO.FileInfo fi;
            String curName, temp;
            int halt, newItem;
            String tempdata, gotten;
            int speedcode, errcode, cze;

            cze = 0;
            errcode = 0;
            speedcode = 0;

            // A set fileZip makes cze 1. This forces a full search even though fileCur was just
            // overwritten with the same name and would otherwise trigger the early return.
            tempdata = fileZip;
            if (tempdata != null)
            {
                // The split is on a backslash, not on Path.DirectorySeparatorChar. For example,
                // "D:\x\pack.zip" gives "pack.zip".
                fileCurrent = fileZip.Substring(tempdata.LastIndexOf("\\") + 1);

                cze = 1;
                fileCur = String.Copy(fileCurrent);
            }

            curName = null;
            di = new System.IO.DirectoryInfo(loadRememberPath);
            gotten = dirCacheName;
            if (gotten != null && dirCache != null &&
                String.Compare(loadRememberPath, gotten) == 0)
            {
                // Same folder, same name and no zip: the neighbours computed by the previous call
                // are still valid, so nothing is recomputed.
                if (cze == 0 && String.Compare(fileCurrent, fileCur) == 0)
                {
                    // same call - nothing changed
                    return;
                }
                else
                {
                    FilesInDir = dirCache;
                    FilesInDir.Reset();
                }
            }
            else
            {
                // A fresh listing sets filePos to 0 and speedcode to 1. This skips the skip-ahead
                // below and lets filePos be counted during the search.
                fileCur = null;
                FilesInDir = SortedFiles(di).GetEnumerator();
                dirCache = FilesInDir;
                dirCacheName = loadRememberPath;
                filePos = 0;
                speedcode = 1;
            }

            // Both neighbours are cleared before the walk, so any return path below that does not
            // assign them leaves them null.
            fileFwd = null;
            fileBack = null;

            FilesInDir.MoveNext();

            // With a cached listing, the enumerator advances filePos - 1 extra steps. For example,
            // filePos 4 makes three more moves and the search starts at the fourth entry; filePos
            // 0 or 1 adds none.
            if (speedcode == 0)
            {
                halt = 0;
                if (0 < filePos - 1)
                {
                    do
                    {
                        FilesInDir.MoveNext();
                        halt++;
                    } while (halt < (filePos - 1));
                }
            }

            // Each pass takes the entry under the enumerator as curName, keeping the previous one
            // in temp. It then scans forward to the next eligible entry, so filtered entries are
            // never themselves matched against fileCurrent.
            do
            {
                temp = curName;
                fi = (FileInfo)FilesInDir.Current;
                curName = fi.FullName;

                newItem = 0;
                if (FilesInDir.MoveNext())
                {
                    do
                    {
                        fi = (FileInfo)FilesInDir.Current;
                        // Attributes are tested by equality, so only entries whose attributes are
                        // exactly Directory or exactly Hidden are skipped; Hidden|Archive passes.
                        // The extension test is case-sensitive, so ".INI" is not skipped.
                        if ((fi.Attributes == System.IO.FileAttributes.Directory) ||
                            (fi.Attributes == System.IO.FileAttributes.Hidden) ||
                            (String.Compare(fi.Extension, ".ini") == 0) ||
                            (String.Compare(fi.Extension, ".lnk") == 0))
                        {
                            // Only filepathes with images should be even chosen
                        }
                        else
                        {
                            newItem = 1;
                            break;
                        }
                    } while (FilesInDir.MoveNext());
                }

                // tempdata holds the following eligible entry. When the scan runs off the end,
                // errcode is set, and a non-matching curName then ends the search with all three
                // names cleared.
                if (newItem != 0)
                {
                    tempdata = fi.FullName;
                }
                else
                {
                    tempdata = null;
                    errcode = 1;

                    // filePos is raised only here, when the scan runs off the end of a freshly
                    // built listing.
                    if (speedcode == 1)
                        filePos++;
                }

                // curName is reduced to its bare name so it can be compared with fileCurrent, as
                // in GetFirstLastFile.
                gotten = String.Copy(curName);
                gotten = gotten.Substring(gotten.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                if (String.Compare(gotten, fileCurrent) != 0)
                {
                    if (errcode != 0)
                    {
                        fileBack = null;
                        fileFwd = null;
                        fileCur = null;
                        return;
                    }
                    // Continuing goes to the next pass, where the enumerator already sits on the
                    // eligible entry the scan stopped at.
                    continue;
                }

                break;
            }
            while (true);

            // For the listing a, b, c with current b, fileFwd becomes a and fileBack c. When the
            // match is the first entry, temp is still null, so fileFwd stays null.
            fileBack = tempdata;
            fileFwd = temp;
            fileCur = String.Copy(fileCurrent);
        }

        /// <summary>
        /// Refreshes the image info when a buffer exists. When the option is unchecked, the label
        /// shows buttonView's text followed by the navigation glyphs; when it is checked, the label
        /// is emptied.
        /// </summary>
        private unsafe void checkBoxBackFwd_CheckedChanged(object sender, EventArgs e)
        {
            SV_GfxBuffer* gfxb = SVL.SV_GetGfxBuffer();

            if (gfxb != null)
            {
                UpdateImageInfo(gfxb, null);
            }

            if (checkBoxBackFwd.Checked == false)
            {
                labelBackFwd.Text = "       " + buttonView.Text + 
                    "            <       >        |<      >|";
            }
            else
                labelBackFwd.Text = "";
        }

        /// <summary>
        /// The preview is redrawn with first argument 0, the same call used after a successful
        /// clipboard load.
        /// </summary>
        private void checkBoxAlpha_CheckedChanged(object sender, EventArgs e)
        {
            UpdatePreview(0, null);
        }

        /// <summary>
        /// buttonUnReg is hidden only when the dialog's _check_ok equals 1 and shown for any other
        /// value. The finally block disposes the dialog only when an exception left isFinished
        /// false; the normal path disposes it after the try.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            About SVAbout = null;
            About newSVAbout;
            Boolean isFinished;

            isFinished = false;

            newSVAbout = new About();

            try
            {
                SVAbout = newSVAbout;
                SVAbout.AboutMenu(progdir, sv_ver, sv_dd, sv_mm, sv_yy);
                SVAbout.AboutShow(progdir, sv_ver, sv_dd, sv_mm, sv_yy, 1);

                if (SVAbout._check_ok == 1)
                {
                    buttonUnReg.Visible = false;
                }
                else
                {
                    buttonUnReg.Visible = true;
                }

                isFinished = true;
            }
            finally
            {
                if (!isFinished)
                {
                    SVAbout.Dispose();
                }
            }

            SVAbout.Dispose();
        }

        // load into SView5 - thread proc
        unsafe private void LoadThreadProc()
        {
            // Reads lt_name and lt_checked and stores the load result in lt_retval. The caller
            // must set both fields before starting the thread, and the result is available only
            // once the thread has finished.
            lt_retval = (int)SVL.SV_Load(lt_name, (UInt32)lt_checked);
        }

        // load into SView5
        private void toolStripLoad_Click(object sender, EventArgs e)
        {
            openFileLoad.InitialDirectory = loadRememberPath;
            openFileLoad.FileName = loadRememberFile;
            if (openFileLoad.ShowDialog() == DialogResult.OK)
            {
                // Removing the safe file name leaves the folder with its trailing separator. For
                // example, "C:\pics\a.png" minus "a.png" gives "C:\pics\".
                loadRememberPath = openFileLoad.FileName.Substring(0,
                    openFileLoad.FileName.Length - openFileLoad.SafeFileName.Length);
                loadRememberFile = openFileLoad.SafeFileName;

                LoadFile(openFileLoad.FileName);
            }
        }

        // save from SView5 - thread proc
        unsafe private void SaveThreadProc()
        {
            // Same contract as LoadThreadProc, using st_name, st_checked and st_info as inputs and
            // st_retval as the result.
            st_retval = (Int32)SVL.SV_Save(st_name, (UInt32)st_checked, st_info);
        }

        // Progress indicator
        private void ProgressBarInvoke()
        {
            // When called from the polling thread, the method re-invokes itself on the control's
            // thread, and only that invocation touches the bar. State 3 resets the bar to 0 and
            // moves the state to 1. State 0 fills the bar to 100.
            if (progressBar1.InvokeRequired)
            {
                progressBar1.Invoke(new MethodInvoker(ProgressBarInvoke));
            }
            else
            {
                Int32 curstate = Thread.VolatileRead(ref SVLP.sv_update_progress);
                if (curstate == 3)
                {
                    progressBar1.Value = 0;
                    Thread.VolatileWrite(ref SVLP.sv_update_progress, 1);
                }
                // The bar only moves forward: a reading of 30 after 40 leaves it at 40.
                if (Thread.VolatileRead(ref SVLP.sv_value_progress) > progressBar1.Value)
                {
                    progressBar1.Value = Thread.VolatileRead(ref SVLP.sv_value_progress);
                }
                if (Thread.VolatileRead(ref SVLP.sv_update_progress) == 0)
                {
                    progressBar1.Value = 100;
                }
            }
        }

        /// <summary>
        /// Polls every 250 ms without end. Any positive state triggers a bar update. State 2 is
        /// turned into 0 before that update, so the final call fills the bar to 100, and later
        /// polls skip while the state stays 0.
        /// </summary>
        private void repeat()
        {
            for (; ; )
            {
                if(Thread.VolatileRead(ref SVLP.sv_update_progress) > 0)
                {
                    if(Thread.VolatileRead(ref SVLP.sv_update_progress) == 2)
                    {
                        Thread.VolatileWrite(ref SVLP.sv_update_progress, 0);
                    }
                    ProgressBarInvoke();
                }

                Thread.Sleep(250);
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Only modified equal to 1 prompts. Any answer other than Yes cancels the close, and
            // base.OnClosing runs either way so Closing handlers still see the event.
            if(modified == 1)
            {
                if (MessageBox.Show(TXT_REQUEST_REALLY_EXIT,
                    TXT_SVIEW5_REQUEST,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Exclamation) != DialogResult.Yes)
                {
                    e.Cancel = true;
                }
            }

            base.OnClosing(e);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unmodified state disposes the form at once. Modified state disposes it only after a
            // Yes.
            if(modified == 1)
            {
                if (MessageBox.Show("Do you really want to exit?",
                    TXT_SVIEW5_REQUEST,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    Dispose();
                }
            }
            else
            {
                Dispose();
            }
        }

        /// <summary>
        /// Prints the current image with the settings chosen in print setup.
        /// StandardPrintController sends the pages without a progress dialog.
        /// </summary>
        unsafe private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SV_GfxBuffer* gfxb = SVL.SV_GetGfxBuffer();
            if (gfxb != null)
            {
                // The handler is taken off before it is added, so PrintPage runs once per page
                // however often Print and Print Preview were used before.
                printDocumentFile.PrintPage -=
                    new System.Drawing.Printing.PrintPageEventHandler(this.PrintPage);
                printDocumentFile.PrintPage +=
                    new System.Drawing.Printing.PrintPageEventHandler(this.PrintPage);
                printDocumentFile.PrinterSettings = printDialogSetup.PrinterSettings;
                printDocumentFile.PrintController = new System.Drawing.Printing.StandardPrintController();
                printDocumentFile.Print();
            }
            else
            {
                MessageBox.Show(TXT_NO_FILE_LOADED, TXT_SVIEW5_INFO);
            }
        }

        unsafe private void printSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The setup dialog edits the settings of printDocumentFile. After OK, and only when an
            // image is loaded, it offers to print at once through the print handler.
            printDialogSetup.Document = printDocumentFile;
            printDialogSetup.UseEXDialog = true;
            if (printDialogSetup.ShowDialog() == DialogResult.OK)
            {
                SV_GfxBuffer* gfxb = SVL.SV_GetGfxBuffer();
                if (gfxb != null)
                {
                    if (MessageBox.Show("Print right now?",
                        TXT_SVIEW5_REQUEST,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        printToolStripMenuItem_Click(sender, e);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same handler reset and printer settings as printing. PreviewPrintController
        /// renders the pages into the preview dialog instead of sending them to a printer.
        /// </summary>
        unsafe private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SV_GfxBuffer* gfxb = SVL.SV_GetGfxBuffer();
            if (gfxb != null)
            {
                printDocumentFile.PrintPage -=
                    new System.Drawing.Printing.PrintPageEventHandler(this.PrintPage);
                printDocumentFile.PrintPage +=
                    new System.Drawing.Printing.PrintPageEventHandler(this.PrintPage);
                printDocumentFile.PrinterSettings = printDialogSetup.PrinterSettings;
                printDocumentFile.PrintController = new System.Drawing.Printing.PreviewPrintController();
                printPreviewDialogFile.Document = printDocumentFile;
                printPreviewDialogFile.ShowDialog();
            }
            else
            {
                MessageBox.Show(TXT_NO_FILE_LOADED, TXT_SVIEW5_INFO);
            }
        }

        private void markToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Setting Checked to its current value raises no change event, so it is cleared first
            // to force CheckedChanged even when already checked.
            checkBoxArea.Checked = false;
            checkBoxArea.Checked = true;
        }

        /// <summary>
        /// The marked area is copied when one exists, else the whole image. With auto colour
        /// management checked, the View gets third argument 1. A non-zero keep puts a PNG stream
        /// under the "PNG" format; zero uses SetImage.
        /// </summary>
        private unsafe void copyToClipboard(Int32 keep)
        {
            SV_GfxBuffer* gfxb = SVL.SV_GetGfxBuffer();
            if (gfxb != null)
            {
                SV_GfxBuffer* source;
                if (area != null)
                {
                    source = area;
                }
                else
                {
                    source = gfxb;
                }

                View view;
                if (checkBoxAutoCM.Checked)
                {
                    view = new View(source, 1, 1);
                }
                else
                {
                    view = new View(source, 1, 0);
                }

                if (view != null)
                {
                    Image img;
                    // The image reference is taken before the view is disposed and used afterwards
                    // for the clipboard.
                    img = view._img;
                    view.Dispose();
                    if (keep != 0)
                    {
                        MemoryStream ms;
                        DataObject ndto;
                        ms = new MemoryStream();
                        img.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                        ndto = new DataObject();
                        ndto.SetData("PNG", true, ms);
                        // With copy set to false, the data object is not kept on the clipboard
                        // after the application exits.
                        Clipboard.SetDataObject(ndto, false);
                    }
                    else
                    {
                        Clipboard.SetImage(img);
                    }
                }
                // The status text reports area or image based only on whether area is set.
                if (area != null)
                {
                    labelStatus.Text = TXT_CLIP_COPY_AREA;
                }
                else
                {
                    labelStatus.Text = TXT_CLIP_COPY_IMAGE;
                }
            }
            else
            {
                labelStatus.Text = TXT_ERROR + " " + TXT_NO_FILE_LOADED;
            }
        }

        private void copyToClipboardAlphaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            copyToClipboard(1);
        }

        private void copyToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            copyToClipboard(0);
        }

        /// <summary>
        /// The three paste items differ only in the two flags passed to pasteFromClipboard: (1,1),
        /// (1,0) and (0,0).
        /// </summary>
        private void pasteToolStripAlphaBlendMenuItem_Click(object sender, EventArgs e)
        {
            pasteFromClipboard(sender, e, 1, 1);
        }

        private void pasteToolStripAlphaMenuItem_Click(object sender, EventArgs e)
        {
            pasteFromClipboard(sender, e, 1, 0);
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pasteFromClipboard(sender, e, 0, 0);
        }

        /// <summary>
        /// Loads the clipboard image as the current image by saving it to svtempfile and loading
        /// that file with SV_Load. undoskip is 1 for the whole operation and goes back to 0 at
        /// gotECO on every path. Success marks the image virtual and sets lastfile to the no-file
        /// text.
        /// </summary>
        private unsafe void openFromClipboard(Int32 keep)
        {
            IDataObject iData = Clipboard.GetDataObject();
            undoskip = 1;
            Cursor.Current = Cursors.WaitCursor;
            UseWaitCursor = true;

            if (iData != null)
            {
                if (iData.GetDataPresent(DataFormats.Bitmap) ||
                    iData.GetDataPresent("PNG"))
                {
                    Int32 ret;
                    byte[] msgbmp;
                    // The Bitmap format is read first. The "PNG" stream is decoded only when no
                    // bitmap came back, and it is expected to be a MemoryStream.
                    System.Drawing.Bitmap bm = (System.Drawing.Bitmap)iData.GetData(DataFormats.Bitmap);
                    Color orgClr;
                    SV_GfxBuffer* gfxb;

                    if (bm == null)
                    {
                        MemoryStream ms = (MemoryStream)iData.GetData("PNG");
                        if (ms != null)
                        {
                            bm = (System.Drawing.Image.FromStream(ms, true) as Bitmap);
                        }
                    }

                    // The area selection is cleared before the new image replaces the buffer.
                    checkBoxArea.Checked = false;
                    
                    if (bm != null)
                    {
                        bm.Save(svtempfile);
                        bm.Dispose();
                    }

                    // State 3 makes the poller reset the bar. The writes of 100 and 2 at the end
                    // let it fill the bar and then idle.
                    Thread.VolatileWrite(ref SVLP.sv_update_progress, 3);
                    Thread.VolatileWrite(ref SVLP.sv_value_progress, 0);
                    progressBar1.Value = 0;
                    orgClr = Color.Yellow;
                    buttonStatus.BackColor = orgClr;
                    buttonStatus.Refresh();
                    labelStatus.Text = TXT_LOADING_FROM_CLIP;
                    // A null path conversion skips the load and sets ret to 3, which is then
                    // reported through the library's error string.
                    msgbmp = _stringtochar(svtempfile);
                    if(msgbmp != null)
                    {
                        fixed(byte *msgptr = msgbmp)
                        {
                            ret = (Int32)SVL.SV_Load((sbyte*)msgptr, 0);
                        }
                        if (ret == 0)
                        {
                            if (keep == 0)
                            {
                                gfxb = SVL.SV_GetGfxBuffer();
                                if (gfxb != null)
                                {
                                    // Alpha is stripped only in the keep 0 mode, only to
                                    // images wider than 2 pixels, and only when bit 0x2 of special
                                    // is set.
                                    if (gfxb->svi_width > 2 && (gfxb->special & 0x2) != 0)
                                    {
                                        DoOperation(gfxb, SVOperators.SVP_STRIP_ALPHA);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        ret = 3;
                    }
                    
                    Thread.VolatileWrite(ref SVLP.sv_value_progress, 100);
                    Thread.VolatileWrite(ref SVLP.sv_update_progress, 2);
                    orgClr = Color.Green;
                    buttonStatus.BackColor = orgClr;
                    buttonStatus.Refresh();
                    if (ret != 0)
                    {
                        labelStatus.Text = TXT_ERROR_LOADING + ": " +
                            _chartostring(SVL.SVL_GetErrorString((UInt32)ret));
                        // Jumping to errECO leaves the outer if normally, so the cursor and
                        // undoskip are still restored at gotECO. Neither the handle reset nor a
                        // preview update happens on this path.
                        goto errECO;
                    }

                    is_virtual = 1;
                    labelStatus.Text = TXT_DONE;

                    UpdatePreview(0, null);
                    lastfile = TXT_NO_FILE_LOADED;

                    goto gotECO;

                errECO:
                    ;
                }
                else
                {
                    // A clipboard with neither a bitmap nor a PNG resets the handle with flags 1,
                    // 1, 1 and redraws the preview with first argument 1, the same as an empty
                    // clipboard.
                    SVL.SV_ResetHandle(1, 1, 1);
                    labelStatus.Text = TXT_ERROR_LOADING + ".";
                    UpdatePreview(1, null);
                }
            }
            else
            {
                SVL.SV_ResetHandle(1, 1, 1);
                labelStatus.Text = TXT_ERROR_LOADING + ".";
                UpdatePreview(1, null);
            }
        gotECO:
            Cursor.Current = Cursors.Default;
            UseWaitCursor = false;
            undoskip = 0;
        }

        private void openFromClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item passes keep 1, so the alpha-stripping branch never runs for it.
            openFromClipboard(1);
        }

        unsafe private void ShowDiaThread()
        {
            decimal temp;
            // The decimal timer value is cast with (Int32), which truncates toward zero; for
            // example, 2.7 becomes 2.
            temp = numericDiaTimer.Value;

            _diaview.ShowDialogDia(_diaval, _dianext, checkBoxDiaTimer.Checked ? 1 : 0, (Int32)temp);
        }

        /// <summary>
        /// Every file in the chosen folder is passed to DiaShow, since the "*" pattern filters
        /// nothing here. The folder is remembered for the next time.
        /// </summary>
        private void toolStripDiaShow_Click(object sender, EventArgs e)
        {
            folderBrowserDia.SelectedPath = diaRememberPath;
            if (folderBrowserDia.ShowDialog() == DialogResult.OK)
            {
                System.IO.DirectoryInfo dia_di;
                System.IO.FileInfo[] finfos;

                dia_di = new System.IO.DirectoryInfo(folderBrowserDia.SelectedPath);
                diaRememberPath = folderBrowserDia.SelectedPath;

                finfos = dia_di.GetFiles("*");

                DiaShow(finfos);
            }
        }

        private void visitAuthorWebsiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The help, support, add-on and manual items each open a fixed page through
            // Process.Start with the system's default handler.
            Process.Start("http://www.imageviewer-home.example/");
        }

        private void onlineSupportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("http://tech.groups.yahoo.com/group/sview5/");
        }

        private void checkForAddOnsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(@"http://www.imageviewer-home.example/sview5_win_add_e.html");
        }

        private void onlineUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Runs only while checkVersion is 0. The worker thread is joined immediately, so the
            // UI thread waits with the wait cursor until CheckVersionMode1111 returns.
            if (checkVersion == 0)
            {
                labelStatus.Text = "...";
                Cursor.Current = Cursors.WaitCursor;
                UseWaitCursor = true;
                trdu = new Thread(new ThreadStart(CheckVersionMode1111));
                trdu.IsBackground = false;
                trdu.Start();
                trdu.Join();
                Cursor.Current = Cursors.Default;
                UseWaitCursor = false;
                labelStatus.Text = TXT_DONE;
            }
        }

        private void contentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(@"http://www.imageviewer-home.example/sview5_manual/index.html");
        }

        /// <summary>
        /// Returns 1 only when a metadata block exists and its cms_data is non-zero. A null block
        /// and an empty profile both return 0.
        /// </summary>
        unsafe private Int32 CheckCMS()
        {
            SVOSpecialInfo* svo = SVL.SV_GetMetaData();

            if (svo != null)
            {
                if (svo->cms_data != 0)
                {
                    return 1; // ready
                }
                else
                {
                    return 0; // not ready!
                }
            }
            else
            {
                return 0; // not ready!
            }
        }

        /// <summary>
        /// First makes sure the metadata is unlinked. The profile is then applied only when force
        /// is non-zero or auto colour management is checked. After applying, the profile and
        /// exif_datal are freed and zeroed. The result is the apply code, or the unlink code when
        /// nothing was applied.
        /// </summary>
        unsafe private UInt32 ApplyAndRemoveCMS(SV_GfxBuffer* source, UInt32 force)
        {
            UInt32 ret = 0;

            if (SVL.SV_IsUnlinkedMetaData() == 0)
            {
                ret = SVL.SV_UnLinkMetaData();
                // An unlink result of 29 is tolerated like 0, with no message, and is followed by
                // the re-check below.
                if (ret != 0 && ret != 29)
                {
                    MessageBox.Show(TXT_ERROR_ICCP_RESOLVE, TXT_SVIEW5_ERROR);
                    goto errCMS;
                }
                // If the metadata is still linked after the unlink call, the method leaves without
                // touching the profile and returns the unlink code, for example 29.
                if (SVL.SV_IsUnlinkedMetaData() == 0)
                {
                    goto errCMS;
                }
            }

            SVOSpecialInfo* svo = SVL.SV_GetMetaData();

            if (svo != null)
            {
                if (force != 0 || checkBoxAutoCM.Checked) // Mini opt: only if requested
                {
                    UInt32 array_end;

                    array_end = (UInt32)svo->cms_data;

                    if(array_end != 0)
                    {
                        ret = SVSup.SVSUP_ApplyCMSProfile(source, array_end, (UInt32)svo->cms_data_size, 0, 0);

                        // inptr and black_curve_red are cleared along with the profile so no stale
                        // value outlives the freed data.
                        svo->inptr = 0;
                        svo->black_curve_red = 0;

                        UInt32 tt;
                        tt = (UInt32)svo->cms_data;
                        if (tt != 0)
                        {
                            SVL.FreeVec(tt);
                            // Zeroing after FreeVec makes CheckCMS return 0 and UpdateMetaStatus
                            // disable the colour-management buttons afterwards.
                            svo->cms_data = 0;
                            svo->cms_data_size = 0;
                        }

                        tt = (UInt32)svo->exif_datal;
                        if (tt != 0)
                        {
                            SVL.FreeVec(tt);
                            svo->exif_datal = 0;
                        }
                    }
                }
            }
        errCMS:
            ;
            return ret;
        }

        /// <summary>
        /// Uses the same unlink sequence as ApplyAndRemoveCMS but drops the profile without
        /// applying it. exif_datal is freed only when a profile was present.
        /// </summary>
        unsafe private UInt32 RemoveCMS()
        {
            UInt32 ret = 0;

            if (SVL.SV_IsUnlinkedMetaData() == 0)
            {
                ret = SVL.SV_UnLinkMetaData();
                if (ret != 0 && ret != 29)
                {
                    MessageBox.Show(TXT_ERROR_ICCP_RESOLVE, TXT_SVIEW5_ERROR);
                    goto errCMS;
                }
                if (SVL.SV_IsUnlinkedMetaData() == 0)
                {
                    goto errCMS;
                }
            }

            SVOSpecialInfo* svo = SVL.SV_GetMetaData();

            if (svo != null)
            {
                UInt32 array_end;
                UInt32 tt;

                array_end = (UInt32)svo->cms_data;
                if (array_end != 0)
                {
                    svo->inptr = 0;
                    svo->black_curve_red = 0;
                    SVL.FreeVec(array_end);
                    svo->cms_data = 0;
                    svo->cms_data_size = 0;

                    tt = (UInt32)svo->exif_datal;
                    if (tt != 0)
                    {
                        SVL.FreeVec(tt);
                        svo->exif_datal = 0;
                    }
                }
            }
        errCMS:
            ;
            return ret;
        }

        /// <summary>
        /// The shorter overloads pass null for the missing destination or configuration and forward
        /// to the four-argument form.
        /// </summary>
        unsafe private UInt32 DoOperation(SV_GfxBuffer* source, Int32 op, SVConfig* config)
        {
            return DoOperation(source, null, op, config);
        }

        unsafe private UInt32 DoOperation(SV_GfxBuffer* source, SV_GfxBuffer** dest, Int32 op)
        {
            return DoOperation(source, dest, op, null);
        }

        unsafe private UInt32 DoOperation(SV_GfxBuffer* source, Int32 op)
        {
            return DoOperation(source, null, op, null);
        }

        private void convertTo24BitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The area selection is cleared before the conversion runs.
            checkBoxArea.Checked = false;
            convertTo24BitToolStripMenuItem_Click2(sender, e);
        }

        unsafe private void convertTo24BitToolStripMenuItem_Click2(object sender, EventArgs e)
        {
            UInt32 ret;
            SV_GfxBuffer* gfxb = SVL.SV_GetGfxBuffer();

            if (gfxb != null)
            {
                SVConfig* config;

                // The configuration built for the target depth is passed to the operation. When it
                // is non-null, it is handed to SVL.xc afterwards.
                config = GetConfigAnyToX(24);

                ret = DoOperation(gfxb, SVOperators.SVP_ANY_TO_24, config);

                if (config != null)
                {
                    SVL.xc(config);
                }
            }
            else
            {
                // A missing buffer shows library error string 9.
                labelStatus.Text = TXT_ERROR + " " + _chartostring(SVL.SVL_GetErrorString(9));
            }
        }

        private void convertTo48BitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            checkBoxArea.Checked = false;
            convertTo48BitToolStripMenuItem_Click2(sender, e);
        }

        unsafe private void convertTo48BitToolStripMenuItem_Click2(object sender, EventArgs e)
        {
            UInt32 ret;
            SV_GfxBuffer* gfxb = SVL.SV_GetGfxBuffer();

            if (gfxb != null)
            {
                SVConfig* config;

                // Same sequence as the 24-bit conversion, with depth 48 and SVP_ANY_TO_48.
                config = GetConfigAnyToX(48);

                ret = DoOperation(gfxb, SVOperators.SVP_ANY_TO_48, config);

                if (config != null)
                {
                    SVL.xc(config);
                }
            }
            else
            {
                labelStatus.Text = TXT_ERROR + " " + _chartostring(SVL.SVL_GetErrorString(9));
            }
        }

        private void convertTo96BitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            checkBoxArea.Checked = false;
            convertTo96BitToolStripMenuItem_Click2(sender, e);
        }

        unsafe private void convertTo96BitToolStripMenuItem_Click2(object sender, EventArgs e)
        {
            UInt32 ret;
            SV_GfxBuffer* gfxb = SVL.SV_GetGfxBuffer();

            if (gfxb != null)
            {
                SVConfig* config;

                // Same sequence again, with depth 96 and SVP_ANY_TO_96.
                config = GetConfigAnyToX(96);

                ret = DoOperation(gfxb, SVOperators.SVP_ANY_TO_96, config);

                if (config != null)
                {
                    SVL.xc(config);
                }
            }
            else
            {
                labelStatus.Text = TXT_ERROR + " " + _chartostring(SVL.SVL_GetErrorString(9));
            }
        }

        /// <summary>
        /// The sixteen dither items pass first argument 1 to 8. The second argument is 0 for the
        /// first eight and 1 for the other eight; item 15 belongs to the 0 group as its eighth
        /// entry.
        /// </summary>
        private void bitToolStripMenuItem_Click(object sender, EventArgs e) { Dither24Bit(1, 0); }

        private void bitToolStripMenuItem1_Click(object sender, EventArgs e) { Dither24Bit(2, 0); }

        private void bitToolStripMenuItem2_Click(object sender, EventArgs e) { Dither24Bit(3, 0); }

        private void bitToolStripMenuItem3_Click(object sender, EventArgs e) { Dither24Bit(4, 0); }

        private void bitToolStripMenuItem4_Click(object sender, EventArgs e) { Dither24Bit(5, 0); }

        private void bitToolStripMenuItem5_Click(object sender, EventArgs e) { Dither24Bit(6, 0); }

        private void bitToolStripMenuItem6_Click(object sender, EventArgs e) { Dither24Bit(7, 0); }

        private void bitToolStripMenuItem15_Click(object sender, EventArgs e) { Dither24Bit(8, 0); }

        private void bitToolStripMenuItem7_Click(object sender, EventArgs e) { Dither24Bit(1, 1); }

        private void bitToolStripMenuItem8_Click(object sender, EventArgs e) { Dither24Bit(2, 1); }

        private void bitToolStripMenuItem9_Click(object sender, EventArgs e) { Dither24Bit(3, 1); }

        private void bitToolStripMenuItem10_Click(object sender, EventArgs e) { Dither24Bit(4, 1); }

        private void bitToolStripMenuItem11_Click(object sender, EventArgs e) { Dither24Bit(5, 1); }

        private void bitToolStripMenuItem12_Click(object sender, EventArgs e) { Dither24Bit(6, 1); }

        private void bitToolStripMenuItem13_Click(object sender, EventArgs e) { Dither24Bit(7, 1); }

        private void bitToolStripMenuItem14_Click(object sender, EventArgs e) { Dither24Bit(8, 1); }

        unsafe private void optimizePalette8BitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UInt32 ret;

            SV_GfxBuffer* gfxb = SVL.SV_GetGfxBuffer();

            if (gfxb != null)
            {
                // ret 0 jumps past the error label. A missing image sets SV_ERROR_NO_IMAGE_LOADED
                // and jumps straight to it, so only failures reach the status text.
                ret = DoOperation(gfxb, SVOperators.SVP_OPTIMIZE_PALETTE);
            }
            else
            {
                ret = SVError.SV_ERROR_NO_IMAGE_LOADED;
                goto errOPT;
            }

            if (ret == 0)
            {
                goto gotOPT;
            }

        errOPT:
            ;
            labelStatus.Text = TXT_ERROR + " " +
                _chartostring(SVL.SVL_GetErrorString(ret));
        gotOPT:
            ;
        }

        unsafe private void toolStripButtonScreenshot_Click(object sender, EventArgs e)
        {
            // Only the primary screen is captured. The capture goes to the clipboard and then
            // through the clipboard load with keep 1, replacing the current image. The bitmap is
            // disposed only after that load returns.
            Bitmap bitmap = new Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
            Graphics graphics = Graphics.FromImage(bitmap as Image);
            graphics.CopyFromScreen(Screen.PrimaryScreen.Bounds.X, Screen.PrimaryScreen.Bounds.Y, 0, 0, Screen.PrimaryScreen.Bounds.Size, CopyPixelOperation.SourceCopy);
            graphics.Dispose();
            Clipboard.SetImage(bitmap);
            openFromClipboardToolStripMenuItem_Click(sender, e);
            bitmap.Dispose();
        }

        private void checkBoxFullScreen_Click(object sender, EventArgs e)
        {
            // The three fixed-size controls toggle together, based on numericFixWidth's current
            // Enabled state rather than on the checkbox's Checked state.
            if (numericFixWidth.Enabled == true)
            {
                numericFixWidth.Enabled = false;
                numericFixHeight.Enabled = false;
                checkBoxFixedSize.Enabled = false;
            }
            else
            {
                numericFixWidth.Enabled = true;
                numericFixHeight.Enabled = true;
                checkBoxFixedSize.Enabled = true;
            }
        }

        // Filter-Effekte
        unsafe private void blurToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UInt32 ret;

            SV_GfxBuffer* gfxb = SVL.SV_GetGfxBuffer();

            if (gfxb != null)
            {
                // Same error pattern as palette optimisation: a non-zero result or a missing image
                // puts the library's error string in the status label.
                ret = DoOperation(gfxb, SVOperators.SVP_BLUR);
            }
            else
            {
                ret = SVError.SV_ERROR_NO_IMAGE_LOADED;
                goto errDIR;
            }
            if (ret == 0)
            {
                goto gotDIR;
            }
        errDIR:
            ;
            labelStatus.Text = TXT_ERROR + " " +
                _chartostring(SVL.SVL_GetErrorString(ret));

        gotDIR:
            ;
        }

        unsafe private void oilpaintToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UInt32 ret;

            SV_GfxBuffer* gfxb = SVL.SV_GetGfxBuffer();

            if (gfxb != null)
            {
                // Same pattern, using SVP_OIL_PAINT.
                ret = DoOperation(gfxb, SVOperators.SVP_OIL_PAINT);
            }
            else
            {
                ret = SVError.SV_ERROR_NO_IMAGE_LOADED;
                goto errDIR;
            }
            if (ret == 0)
            {
                goto gotDIR;
            }
        errDIR:
            ;
            labelStatus.Text = TXT_ERROR + " " +
                _chartostring(SVL.SVL_GetErrorString(ret));

        gotDIR:
            ;
        }

        unsafe private void digipaintToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UInt32 ret;

            SV_GfxBuffer* gfxb = SVL.SV_GetGfxBuffer();

            if (gfxb != null)
            {
                // Same pattern, using SVP_DIGI_PAINT.
                ret = DoOperation(gfxb, SVOperators.SVP_DIGI_PAINT);
            }
            else
            {
                ret = SVError.SV_ERROR_NO_IMAGE_LOADED;
                goto errDIR;
            }
            if (ret == 0)
            {
                goto gotDIR;
            }
        errDIR:
            ;
            labelStatus.Text = TXT_ERROR + " " +
                _chartostring(SVL.SVL_GetErrorString(ret));

        gotDIR:
            ;
        }

        unsafe private void autoBorderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UInt32 ret;

            SV_GfxBuffer* gfxb = SVL.SV_GetGfxBuffer();

            if (gfxb != null)
            {
                // Same pattern, using SVP_AUTO_BORDER.
                ret = DoOperation(gfxb, SVOperators.SVP_AUTO_BORDER);
            }
            else
            {
                ret = SVError.SV_ERROR_NO_IMAGE_LOADED;
                goto errDIR;
            }
            if (ret == 0)
            {
                goto gotDIR;
            }
        errDIR:
            ;
            labelStatus.Text = TXT_ERROR + " " +
                _chartostring(SVL.SVL_GetErrorString(ret));

        gotDIR:
            ;
        }
    }
}
