/*
 * Event handlers of the main form that edit the current image buffer (rotations, flips, channel
 * and alpha operations, palette and metadata changes, crop), select an area and frame it in the
 * preview, keep the save-format combos valid, and map keys to commands. Most handlers fetch the
 * current buffer from Module1, hand it to DoOperation with an operator code, and show any non-zero
 * result as an error string in labelStatus. The area selection is shared state: area holds the
 * selected buffer, areaL/areaT/areaW/areaH its position in image pixels, and x0/y0/w0/h0 the same
 * rectangle scaled to the preview. show tracks whether the red frame is drawn, valcombos blocks
 * re-entrant combo validation, and handle_key gates keyboard dispatch.
 */
#pragma warning disable 109

namespace SView5
{
   using System;
   using System.Drawing;
   using System.Windows.Forms;
   using System.Drawing.Imaging;

 public unsafe partial class Main : System.Windows.Forms.Form
 {

/// <summary>
/// Clears the stored orientation after the pixels have been rotated or flipped. Linked metadata is
/// unlinked first, and rotateindex is zeroed only once SV_IsUnlinkedMetaData reports non-zero. A
/// read-only result counts as success. Any other unlink error shows a message box and is returned.
/// Callers in this file ignore the returned code.
/// </summary>
unsafe uint ResetOrientation() {
	uint ret = 0;
	if(Module1.SV_IsUnlinkedMetaData() == 0)
	{
		ret = Module1.SV_UnLinkMetaData();		
		if(ret != 0 && ret != SVError.SV_ERROR_METADATA_READONLY) {
			MessageBox.Show("Metadats Unlink...", TXT_SVIEW5_ERROR);
			return ret;
		}
		else {
			// Unlinking returned 0 or read-only, but the metadata still counts as linked, so it is
			// left untouched.
			if(Module1.SV_IsUnlinkedMetaData()==0)
				return ret;
		}
	}
	
	SVOSpecialInfo *meta = Module1.SV_GetMetaData();
	if(meta!=null) {
		meta->rotateindex = 0;
	}
	return ret;	
}

void rotDeg270ToolStripMenuItem_Click(object sender, System.EventArgs e) {
	uint ret; 
	
	SV_GfxBuffer* gfx = Module1.SV_GetGfxBuffer();
	if(gfx != null)
		ret = DoOperation(gfx, SVOperators.SVP_ROT_ANGLE270);
	else
	    ret = SVError.SV_ERROR_NO_IMAGE_LOADED;
		
	 // Rotation succeeded, so any stored orientation no longer matches the pixels and is cleared.
	 // Other codes show their error text.
	 if(ret == 0)     
		ResetOrientation();

    else
	 labelStatus.Text = TXT_ERROR + " " + Module1._chartostring(Module1.SVL_GetErrorString(ret));
}




/// <summary>
/// Shared shape of the channel and alpha handlers: no buffer gives SV_ERROR_NO_IMAGE_LOADED, and
/// only a non-zero code changes labelStatus. A success leaves the status text as it was.
/// </summary>
void extractRedToolStripMenuItem_Click(object sender, System.EventArgs e) {
	uint ret; 
	SV_GfxBuffer* gfx = Module1.SV_GetGfxBuffer();
   if(gfx!=null)
    	ret = DoOperation(gfx, SVOperators.SVP_EXTRACT_RED);
   else
        ret = SVError.SV_ERROR_NO_IMAGE_LOADED;
	if(ret!=0)
		 labelStatus.Text = TXT_ERROR + " " + Module1._chartostring(Module1.SVL_GetErrorString(ret));
}

void extractGreenToolStripMenuItem_Click(object sender, System.EventArgs e) {
	uint ret; 
	SV_GfxBuffer* gfx = Module1.SV_GetGfxBuffer();
	if(gfx!=null)
		ret = DoOperation(gfx, SVOperators.SVP_EXTRACT_GREEN);
	else
        ret = SVError.SV_ERROR_NO_IMAGE_LOADED;
	if(ret!=0)
		 labelStatus.Text = TXT_ERROR + " " + Module1._chartostring(Module1.SVL_GetErrorString(ret));
}

void extractBlueToolStripMenuItem_Click(object sender, System.EventArgs e) {
	uint ret; 
	    SV_GfxBuffer* gfx = Module1.SV_GetGfxBuffer();
   if(gfx!=null)
		ret = DoOperation(gfx, SVOperators.SVP_EXTRACT_BLUE);
	else
        ret = SVError.SV_ERROR_NO_IMAGE_LOADED;

   if(ret!=0)
		 labelStatus.Text = TXT_ERROR + " " + Module1._chartostring(Module1.SVL_GetErrorString(ret));
}

void extractAlphaToolStripMenuItem_Click(object sender, System.EventArgs e) {
	uint ret; 
	    SV_GfxBuffer* gfx = Module1.SV_GetGfxBuffer();
   if(gfx!=null)
		ret = DoOperation(gfx, SVOperators.SVP_EXTRACT_ALPHA);
	else
        ret = SVError.SV_ERROR_NO_IMAGE_LOADED;
   
   if(ret!=0)
		 labelStatus.Text = TXT_ERROR + " " + Module1._chartostring(Module1.SVL_GetErrorString(ret));
}

void invertAlphaToolStripMenuItem_Click(object sender, System.EventArgs e) {
	uint ret; 
	        SV_GfxBuffer* gfx = Module1.SV_GetGfxBuffer();
   if(gfx!=null)
 		ret = DoOperation(gfx, SVOperators.SVP_INVERT_ALPHA);
	else
        ret = SVError.SV_ERROR_NO_IMAGE_LOADED;
	if(ret!=0)
		 labelStatus.Text = TXT_ERROR + " " + Module1._chartostring(Module1.SVL_GetErrorString(ret));
}

void stripAlphaToolStripMenuItem_Click(object sender, System.EventArgs e) {
	uint ret; 
	SV_GfxBuffer* gfx = Module1.SV_GetGfxBuffer();
	if(gfx!=null)
		ret = DoOperation(gfx, SVOperators.SVP_STRIP_ALPHA);
	else
        ret = SVError.SV_ERROR_NO_IMAGE_LOADED;
	
	if(ret!=0)
		 labelStatus.Text = TXT_ERROR + " " + Module1._chartostring(Module1.SVL_GetErrorString(ret));
}

void optimizeAlphaToolStripMenuItem_Click(object sender, System.EventArgs e)
{
	uint ret;
	SV_GfxBuffer* gfx = Module1.SV_GetGfxBuffer();
	if(gfx!=null)
		ret = DoOperation(gfx, SVOperators.SVP_ALPHA_OPTIMIZE_BINARY);
    else
	    ret = SVError.SV_ERROR_NO_IMAGE_LOADED;
	if(ret!=0)
		 labelStatus.Text = TXT_ERROR +" " + Module1._chartostring(Module1.SVL_GetErrorString(ret));
}

/// <summary>
/// Builds the capability text from the codec_features bits in a fixed order, each followed by a
/// space. A codec with the 24-bit and alpha bits gives "24bit Alpha ". A null object leaves the
/// label empty.
/// </summary>
void SetFileFormatLabel(SVObject *svo) {
  labelFileFormat.Text="";
  if(svo!=null) {
	if((svo->codec_features & SVCodecFeatures.SVF_ACCEPT_96_BIT) != 0)
	    labelFileFormat.Text += "96bit ";

	if((svo->codec_features & SVCodecFeatures.SVF_ACCEPT_48_BIT) !=0)
	    labelFileFormat.Text += "48bit ";

	if((svo->codec_features & SVCodecFeatures.SVF_ACCEPT_24_BIT) !=0)
	    labelFileFormat.Text += "24bit ";
	    
	if((svo->codec_features & SVCodecFeatures.SVF_ACCEPT_ALPHA) != 0)
	    labelFileFormat.Text += "Alpha ";

	if((svo->codec_features & SVCodecFeatures.SVF_ACCEPT_METADATA) != 0)
	    labelFileFormat.Text += "Meta ";
  }
}

void comboBoxFormat_TextChanged(object sender, System.EventArgs e)
{
  	 SVObject *svo;
  	 
     // valcombos is set to 0 while the text is restored, so the TextChanged event raised by that
     // assignment skips this validation branch. Text that isn't in the list falls back to the
     // writer's default format name; with no writer class the text is left as it is.
     if(valcombos !=0 && comboBoxFormat.Items.Contains(comboBoxFormat.Text)==false) {
		// Invalid text is judged against the writer's class, not the selected index, so the
		// subformat list below is filled from that class too.
		svo = Module1.svoWrite->svClass;
		if(svo == null)
			return;
		valcombos = 0; 
		comboBoxFormat.Text = Module1._chartostring(svo->defaultFFName);
		valcombos = 1; 
     }
     else
     	svo = Module1.SV_GetSaveFormat(comboBoxFormat.SelectedIndex);

	comboBoxSubFormat.Items.Clear();

  	if(svo!=null) {
  		uint cnt;
  		
        // num_operators is the number of subformat entries read here, and each key becomes one
        // item in list order.
        for(cnt = 0; cnt < svo->num_operators; cnt++) 
        {
		    comboBoxSubFormat.Items.Add(Module1._chartostring(svo->subformat[cnt].key));
		}
		
		comboBoxSubFormat.SelectedIndex = 0;
		
		SetFileFormatLabel(svo);
    } else
         comboBoxSubFormat.Items.Add("");


	// Runs on every path that rebuilds the subformat list, so the Config button state follows the
	// format just chosen.
	buttonConfig_CheckEnabled();
}

void comboBoxSubFormat_TextChanged(object sender, System.EventArgs e)
{
            // Text not in the list snaps back to the first subformat. valcombos is dropped so the
            // TextChanged raised by that change skips this check.
            if(valcombos !=0 && comboBoxSubFormat.Items.Contains(comboBoxSubFormat.Text)==false) {
		valcombos = 0;
		comboBoxSubFormat.SelectedIndex = 0;
		valcombos = 1;
            }
}

void buttonConfig_Click(object sender, System.EventArgs e)
{
   DialogSVPreferences DSVPref = new DialogSVPreferences();
   // Opens the preferences for the format name in the combo as it stands, even if it is not a
   // listed format.
   DSVPref.ShowDialogP(comboBoxFormat.Text, progdir, envdir, envarcdir,0, 0, 0, 0, 0, 0);
   DSVPref.Dispose();
}

void comboBoxViewMode_TextChanged(object sender, System.EventArgs e)
{
            // Unknown view-mode text is replaced with "Normal", guarded by valcombos like the
            // other combos.
            if(valcombos !=0 && comboBoxViewMode.Items.Contains(comboBoxViewMode.Text)==false) {
		valcombos = 0;
		comboBoxViewMode.Text ="Normal";
		valcombos = 1;
            }
}

void pictureBox2_Click(object sender, System.EventArgs e)
{
    About AboutBox = null;
    using (About About1 = new About()) {
    AboutBox = About1;             
     AboutBox.AboutShow(progdir, sv_ver, sv_dd, sv_mm, sv_yy, 0);
     // A dialog reporting _check_ok of 1 hides the unregister button.
     if(AboutBox._check_ok==1) { buttonUnReg.Visible = false; }
    }
    AboutBox.Dispose();
}

void showEXIFIPTCToolStripMenuItem_Click(object sender, System.EventArgs e)
{
   DialogShowEXIF EXIFDialog;
   
	SV_GfxBuffer* gfx = Module1.SV_GetGfxBuffer();
	
   if(gfx == null)
   	return;
   SVOSpecialInfo *meta = Module1.SV_GetMetaData();
   if(meta != null) {
	EXIFDialog = new DialogShowEXIF();
	if(EXIFDialog != null) {
		// The dialog receives the metadata pointer itself, so the image info is refreshed after it
		// closes.
		EXIFDialog.ShowDialogP(meta, svclass, atomstr, checkBoxAutoCM.Checked ? 1:0 , progdir);
		EXIFDialog.Dispose();
		UpdateImageInfo(gfx, null);
		}
   }
   else
	labelStatus.Text = TXT_ERROR + " " + TXT_NO_METADATA_LOADED;
	
}

void pictureBoxPreview_Click(object sender, System.EventArgs e)
{
   // Forcing the box off and then on raises CheckedChanged even when an area is already selected.
   // The off step frees the old area, and the on step opens the selection dialog again.
   if(checkBoxArea.Checked == true) {
	    checkBoxArea.Checked = false;
   }
   checkBoxArea.Checked = true;

}

void buttonArea_Click(object sender, System.EventArgs e)
{
	// Redrawing the preview removes the frame. Re-running the check-box handler then opens the
	// dialog again, or clears everything if the box is off.
	UpdatePreview(0, null);
	checkBoxArea_CheckedChanged(sender, e);
}


/// <summary>
/// Draws the red frame straight into the preview Image, so it stays until UpdatePreview replaces
/// that image. The first rectangle uses x0/y0/w0/h0. Each loop then draws three inset copies with
/// myct 0, 2 and 4 while the offset steps 0, 1, 2, so w0 x h0 at (x0,y0) also gets (x0,y0+1) with
/// height h0-2 and (x0,y0+2) with height h0-4. That makes the top and bottom edges three pixels
/// thick, and the second loop does the same for the sides.
/// </summary>
void AreaToggleRefresh()
{
	if(show!=0) {

	int X,Y,w,h,myct;

	float FactorInX, FactorInY;
	Rectangle r1;
	Color c1;

	int w_orig;
	int h_orig;
	
	w_orig = (int)pictureBoxPreview.Image.Width;
	h_orig = (int)pictureBoxPreview.Image.Height;
	
	// These ratios only gate the loops below through their sign. The frame itself is already in
	// preview-image coordinates.
	FactorInX = ( (float)w_orig / (float)( pictureBoxPreview.Width ) );
	FactorInY = ( (float)h_orig / (float)( pictureBoxPreview.Height ) );

	r1 = new Rectangle(x0, y0, w0, h0);
	c1 = Color.Red;
	Graphics g = Graphics.FromImage(pictureBoxPreview.Image);
	using (Pen pen = new Pen(c1)) g.DrawRectangle(pen, r1);
		
	Y=0;
	if(FactorInY>0)
	for(myct=0; myct<=4; myct+=2) {
		r1 = new Rectangle(x0,y0+Y,w0,h0-myct);
		c1 = Color.Red;
		g.Dispose();
		g = Graphics.FromImage(pictureBoxPreview.Image);
		using (Pen pen = new Pen(c1)) g.DrawRectangle(pen, r1);
		Y++;
	}

	X=0;
	if(FactorInX>0)
	for(myct=0; myct<=4; myct+=2) {
		r1 = new Rectangle(x0+X,y0,w0-myct,h0);
		c1 = Color.Red;
		g.Dispose();
		g = Graphics.FromImage(pictureBoxPreview.Image);
		using (Pen pen = new Pen(c1)) g.DrawRectangle(pen, r1);
		X++;
	}
	g.Dispose();
		
    pictureBoxPreview.Invalidate();
	}
}

void buttonToggle_Click(object sender, System.EventArgs e)
{
	// Flips show. Turning it off redraws a clean preview. Turning it on redraws first when the
	// area buffer has a cbp below 24, then draws the frame.
	if (show==0)
	    show=1;
	else
	    show=0;
	if (show==0) {
	     UpdatePreview(0, null);
	    }
	else {
	 if(checkBoxArea.Checked == true) {
		SV_GfxBuffer *gfxa = area;
			if(gfxa!=null && gfxa->cbp<24) {
				UpdatePreview(0, null); 
				show=1;
		}
	 }
	 AreaToggleRefresh();
	}

}

void checkBoxArea_CheckedChanged(object sender, System.EventArgs e)
{   
  // Checking the box opens the selection dialog, stores the result as the current area and frames
  // it. Unchecking frees the area and hides the area controls. Several paths set Checked to false
  // from inside this handler, which re-enters it and runs the uncheck branch.
  if(checkBoxArea.Checked == true) {
      
    SV_GfxBuffer* gfx = Module1.SV_GetGfxBuffer();
      
    if(gfx != null) {
		// An area forces auto-conversion on, and checkBoxAutoConv_Click keeps it on while area is
		// set.
		checkBoxAutoConv.Checked = true;
  		DialogAreaSelect AreaSelectDialog = new DialogAreaSelect();
  		
  		if(AreaSelectDialog != null) {
    		AreaSelectDialog.ShowDialogP(gfx);
    	    if (AreaSelectDialog._exit==0) {
    	       
    	        float DIF1, DIF2;
    	    	areaL = AreaSelectDialog.numL;
    	    	areaT = AreaSelectDialog.numT;
    	    	areaW = AreaSelectDialog.numW;
    	    	areaH = AreaSelectDialog.numH;
		// A new selection replaces the area from the one before, which is freed.
		if(area != null)
			Module1.SVSUP_FreeGfxBuffer( area );
		area = AreaSelectDialog.resgfxb;
    	    	
    	    	// A selection covering the whole image counts as no area. Unchecking re-enters
    	    	// this handler, which frees the buffer just stored and clears area.
    	    	if(areaL==0 && areaT==0 && areaW==gfx->w && areaH==gfx->h)
    	    		{ checkBoxArea.Checked = false; AreaSelectDialog.Dispose(); return; }

		// Scales the selection from image pixels to preview pixels. A 2000-pixel-wide image shown
		// in a 500-pixel preview gives DIF1 = 4, so areaL 400 becomes x0 100 and areaW 800 becomes
		// w0 200.
		DIF1 = ( (float)(gfx->w) / (float)( pictureBoxPreview.Image.Width ) );
		DIF2 = ( (float)(gfx->h) / (float)( pictureBoxPreview.Image.Height ) );
  
		x0 = (int) ((float) areaL / (float) DIF1);
		y0 = (int) ((float) areaT / (float) DIF2);
		w0 = (int) ((float) areaW / (float) DIF1);
		h0 = (int) ((float) areaH / (float) DIF2);

		buttonArea.Visible = true;
		buttonToggle.Visible = true;

		// show is set to 0 so that the toggle call below turns it to 1 and draws the frame for the
		// new area.
		show=0;

		buttonToggle_Click(null,null);

 		String cm = ", ";
		
    	    	labelStatus.Text = TXT_AREA_SECTION + " " + areaL + cm + areaT + cm + areaW + cm + areaH ;
    	    	
    	    	labelArea.Text = areaW + " x " + areaH;
    	    	labelAreaPos.Text = areaL + " / " + areaT + ": " + areaW + " x " + areaH;
    	    	AreaSelectDialog.Dispose();
    	    	
    	    }
    	    else {
    	    	// Cancelling unchecks the box, and that re-entry frees any area from an earlier
    	    	// selection.
    	    	checkBoxArea.Checked = false;
    	    	labelStatus.Text = TXT_AREA_SELECT_CANCEL;
    	    	AreaSelectDialog.Dispose();
    	    }
  		}
	} else {
	  checkBoxArea.Checked = false;
	  labelStatus.Text = TXT_NO_FILE_LOADED;
	}
  }
		else {
	buttonArea.Visible = false;
	buttonToggle.Visible = false;
	    labelArea.Text = "";
	    labelAreaPos.Text = "";
		// Freeing the area also toggles show, so a frame that was on is turned off. A preview
		// refresh follows in every case.
		SV_GfxBuffer *gfxa = area;
		if(gfxa!=null) {
		   Module1.SVSUP_FreeGfxBuffer( gfxa );
    	   area = null;
	       labelStatus.Text = TXT_AREA_DESELECT;
		   buttonToggle_Click(null,null);
		   }
                UpdatePreview(0, null);


  }
}

void checkBoxAutoConv_Click(object sender, System.EventArgs e)
{
        if(area != null) {
                // While an area exists the box is put back on and the status explains why.
                if(checkBoxAutoConv.Checked == false) {checkBoxAutoConv.Checked = true; labelStatus.Text = TXT_AREA_AUTOCONV_ACTIVE_NEED; }
        }
}

void cropToolStripMenuItem_Click(object sender, System.EventArgs e)
{   
  SV_GfxBuffer* gfx = Module1.SV_GetGfxBuffer();
     
    if(gfx != null) {
  		DialogAreaSelect AreaSelectDialog = new DialogAreaSelect();
  		
  		if(AreaSelectDialog != null) {
    		AreaSelectDialog.ShowDialogP(gfx);

    	    if (AreaSelectDialog._exit==0) {
		    // Unchecked before the buffer swap so any old selection area is freed. The dialog's
		    // result buffer then becomes the current image.
		    checkBoxArea.Checked = false;

		    Module1.SV_SetGfxBuffer( AreaSelectDialog.resgfxb );

    	    	int crL,crT,crW,crH;
    	    	
    	    	 crL = AreaSelectDialog.numL;
    	    	 crT = AreaSelectDialog.numT;
    	    	 crW = AreaSelectDialog.numW;
    	    	 crH = AreaSelectDialog.numH;

		    modified = 1;
		    UpdatePreview(0, null);
		    UpdateImageInfo(Module1.SV_GetGfxBuffer(), null);
 		    String cm = ", ";
    	    	    labelStatus.Text = TXT_CROP_SECTION + " " + crL + cm + crT + cm + crW + cm + crH;
    	    	}
    	    else {
               // On cancel the dialog's result buffer is not used, so it is freed here when there
               // is one.
               if(AreaSelectDialog.resgfxb!=null) {
			Module1.SVSUP_FreeGfxBuffer( AreaSelectDialog.resgfxb );
		   }
    	    	labelStatus.Text = TXT_CROP_SELECT_CANCEL;
    	    }
    	    AreaSelectDialog.Dispose();
  		}
	}
	else
	  labelStatus.Text = TXT_NO_FILE_LOADED;

}

void scannerToolStripMenuItem_Click(object sender, System.EventArgs e) {
	imageAcquisition(0);
}

void cameraToolStripMenuItem_Click(object sender, System.EventArgs e) {
	imageAcquisition(1);
}

void flipXLeftToRightToolStripMenuItem_Click(object sender, System.EventArgs e) {
	uint ret; 
	SV_GfxBuffer* gfx = Module1.SV_GetGfxBuffer();
	if(gfx != null) {
		ret = DoOperation(gfx, SVOperators.SVP_FILTER_FLIP);
		if(ret == 0) {
			ResetOrientation();
		}
	} else
	  ret = SVError.SV_ERROR_NO_IMAGE_LOADED;
	if(ret!=0)
		 labelStatus.Text = TXT_ERROR + " " + Module1._chartostring(Module1.SVL_GetErrorString(ret));
}

void flipYTopToBottomToolStripMenuItem_Click(object sender, System.EventArgs e) {
	uint ret; 
	SV_GfxBuffer* gfx = Module1.SV_GetGfxBuffer();
	if(gfx != null) {
		ret = DoOperation(gfx, SVOperators.SVP_FILTER_MIRROR);
		if(ret == 0) {
			ResetOrientation();
		}
	} else
	  ret = SVError.SV_ERROR_NO_IMAGE_LOADED;
	if(ret!=0)
		 labelStatus.Text = TXT_ERROR + " " + Module1._chartostring(Module1.SVL_GetErrorString(ret));
}

void checkBoxUndo_Click(object sender, System.EventArgs e) {
        // Turning undo off disables the menu entry and clears the stored undo steps.
        if(checkBoxUndo.Checked == true) {undoToolStripMenuItem.Enabled = true;}
        else {undoToolStripMenuItem.Enabled = false;}
        if(checkBoxUndo.Checked == false) {ClearUndo();}
}


protected override void OnKeyDown ( KeyEventArgs e )
{
	// Main_KeyDown acts only while handle_key is 1, which holds just for this direct call. If
	// Main_KeyDown is also attached to the KeyDown event that base.OnKeyDown raises, handle_key is
	// already 0 by then, so each key acts once.
	handle_key = 1;
        Main_KeyDown(null, e);
        handle_key = 0;
        base.OnKeyDown(e);
}

void Main_KeyDown(object sender, KeyEventArgs e)
{
 if(handle_key==1) {
   // Only Z checks modifiers: it needs Ctrl. Plus, minus, L and R act with or without modifier
   // keys.
   if (e.KeyCode == Keys.Z && e.Control) {undoToolStripMenuItem_Click(sender, e);}	
   else if (e.KeyCode == Keys.Oemplus) doubleSizeToolStripMenuItem_Click(sender, e); 
   else if (e.KeyCode == Keys.OemMinus) halfSizeToolStripMenuItem_Click(sender, e); 
   else if (e.KeyCode == Keys.L) rotDeg270ToolStripMenuItem_Click(sender, e); 
   else if (e.KeyCode == Keys.R) rotDeg90ToolStripMenuItem_Click(sender, e); 
 }
}

void redEyeFixToolStripMenuItem_Click(object sender, System.EventArgs e) 
{
	SV_GfxBuffer* gfx = Module1.SV_GetGfxBuffer();
	if(gfx != null) {
		// The off/on toggle opens the area dialog before the operation. Unchecking afterwards
		// frees that area.
		checkBoxArea.Checked = false;
		checkBoxArea.Checked = true;
		DoOperation(gfx, SVOperators.SVP_REDEYEFIX);
		checkBoxArea.Checked = false;
	} else
		labelStatus.Text = TXT_NO_FILE_LOADED;
}

/// <summary>
/// Each mosaic entry passes its own fixed value to Mosaic, in the pairing written here.
/// </summary>
void toolStripMenuItemMosaic32_Click(object sender, System.EventArgs e) {
   Mosaic(2);
}
void toolStripMenuItemMosaic16_Click(object sender, System.EventArgs e) {
   Mosaic(4);
}
void toolStripMenuItemMosaic8_Click(object sender, System.EventArgs e) {
   Mosaic(8);
}
void toolStripMenuItemMosaic4_Click(object sender, System.EventArgs e) {
   Mosaic(16);
}
void toolStripMenuItemMosaic2_Click(object sender, System.EventArgs e) {
   Mosaic(32);
}

void gBRToolStripMenuItem_Click(object sender, System.EventArgs e)
{
     ColorCycle(1);
}

void bRGToolStripMenuItem_Click(object sender, System.EventArgs e)
{
     ColorCycle(2);
}

void bGRToolStripMenuItem_Click(object sender, System.EventArgs e)
{
     ColorCycle(3);
}

void gRBToolStripMenuItem_Click(object sender, System.EventArgs e)
{
     ColorCycle(4);
}

void rBGToolStripMenuItem_Click(object sender, System.EventArgs e)
{
     ColorCycle(5);
}

void stripHAMEHBInfoToolStripMenuItem_Click(object sender, System.EventArgs e)
{
	SV_GfxBuffer* gfx = Module1.SV_GetGfxBuffer();
	if(gfx != null) {

	// XOR on a bit already known to be set clears it, so each of the two flags in s1 and the two
	// in s0 ends up cleared whether it was set or not.
	if(((gfx->s1) & (uint) SVGfxFlags.SGFX_SETCHIPPALBLE) != 0) gfx->s1 = (uint)((gfx->s1) ^ (uint) SVGfxFlags.SGFX_SETCHIPPALBLE);

	if(((gfx->s1) & (uint) SVGfxFlags.SGFX_SETCHIPTRUEBLE) != 0) gfx->s1 = (uint)((gfx->s1) ^ (uint) SVGfxFlags.SGFX_SETCHIPTRUEBLE);

	if(((gfx->s0) & (uint) SVGfxFlags.SGFX_HAMEMODE) != 0) gfx->s0 = (uint)((gfx->s0) ^ (uint) SVGfxFlags.SGFX_HAMEMODE);
	
	if(((gfx->s0) & (uint) SVGfxFlags.SGFX_HALFLITEMODE) != 0) gfx->s0 = (uint)((gfx->s0) ^ (uint) SVGfxFlags.SGFX_HALFLITEMODE);
	}
}


void stripMetaInformationToolStripMenuItem_Click(object sender, System.EventArgs e)
{
	SV_GfxBuffer* gfx = Module1.SV_GetGfxBuffer();
	
	if(gfx!=null) {
	   // Metadata is stripped only when an image is loaded, then the info panel and preview are
	   // refreshed.
	   Module1.SV_StripMetaData();
	   UpdateImageInfo(gfx, null);
	   UpdatePreview(0, null);
	}

}

void stripColorSpaceInformationToolStripMenuItem_Click(object sender, System.EventArgs e) {

	SV_GfxBuffer* gfx = Module1.SV_GetGfxBuffer();
	
	if(gfx!=null) {
	   RemoveCMS();
	   UpdateImageInfo(gfx, null);
	   UpdatePreview(0, null);
	}
	
}

void stripMetaApplyColorSpaceToolStripMenuItem_Click(object sender, System.EventArgs e) {
	uint ret;
	SV_GfxBuffer* gfx = Module1.SV_GetGfxBuffer();
	
	if(gfx!=null) {
	    // The colour space is applied only when metadata exists, while info and preview are
	    // refreshed whenever an image is loaded.
	    if(Module1.SV_GetMetaData()!=null) {
		    ret = ApplyAndRemoveCMS(gfx,1);
	            if(ret!=0) {
		         labelStatus.Text = TXT_ERROR + " " + Module1._chartostring(Module1.SVL_GetErrorString(ret));
	            }
	   }
	   
	   UpdateImageInfo(gfx, null);
	   UpdatePreview(0, null);
	}
}


void redToolStripMenuItem_Click(object sender, System.EventArgs e)
{
	 Ghost(0);

}

void greenToolStripMenuItem_Click(object sender, System.EventArgs e)
{
	 Ghost(1);

}

void blueToolStripMenuItem_Click(object sender, System.EventArgs e)
{
	 Ghost(2);
}


void editPalToolStripMenuItem_Click(object sender, System.EventArgs e)
{
	SV_GfxBuffer* gfx = Module1.SV_GetGfxBuffer();
	if(gfx!=null) {
     	// Only buffers with cbp of 8 or less can be edited. An undo step is taken first when undo
     	// is on, because the dialog edits the current buffer.
     	if(gfx->cbp > 8) {
		MessageBox.Show(TXT_ERROR_PALETTE_TRUECOLOR_EDIT, TXT_SVIEW5_ERROR);
     		return;
     	}
     		

		DialogPalette PaletteDialog = new DialogPalette();
        	if(PaletteDialog != null) {
			if(checkBoxUndo.Checked == true) {AddUndoStep(gfx);}
			PaletteDialog.ShowDialogP(gfx);
			UpdatePreview(0, null);
	  		PaletteDialog.Dispose();
        	}

	}

}

void increasePaletteToolStripMenuItem_Click(object sender, System.EventArgs e)
{

    SV_GfxBuffer* gfx = Module1.SV_GetGfxBuffer();
    if(gfx!=null) {
     	uint pal = gfx->cbp;
     	// Above 8 is rejected with the true-colour message and exactly 8 with the maximum-depth
     	// message. So 1 to 7 grow by one, for example 4 becomes 5. Only cbp is changed here.
     	if(pal > 8) {
		MessageBox.Show(TXT_ERROR_PALETTE_TRUECOLOR_DEPTH, TXT_SVIEW5_ERROR);
     		return;
     	}
     	
     	if(pal == 8) {
		MessageBox.Show(TXT_ERROR_PALETTE_MAX_DEPTH, TXT_SVIEW5_ERROR);
	     	return;
     	}
     	
     	gfx->cbp = pal + 1;
    }
}

void backgroundBlackToolStripMenuItem_Click(object sender, System.EventArgs e)
{
	 HilbertDither(1);
}

void backgroundWhiteToolStripMenuItem_Click(object sender, System.EventArgs e)
{
	 HilbertDither(0);
}

/// <summary>
/// The four scatter items pair a first argument of 1 or 2 with a second of 8 or 16.
/// </summary>
void toolStripMenuItemScatterX8_Click(object sender, System.EventArgs e)
{
	    Scatter(1, 8);
}

void toolStripMenuItemScatterX16_Click(object sender, System.EventArgs e)
{
	    Scatter(1, 16);
}

void toolStripMenuItemScatterY8_Click(object sender, System.EventArgs e)
{
	    Scatter(2, 8);
}

void toolStripMenuItemScatterY16_Click(object sender, System.EventArgs e)
{
	    Scatter(2, 16);
}

void operatorFullListToolStripMenuItem_Click(object sender, System.EventArgs e)
{
	uint ret;
	
	SV_GfxBuffer* gfx = Module1.SV_GetGfxBuffer();
	if(gfx != null) {
	 DialogSVPList OperatorDialog = new DialogSVPList();
	 if(OperatorDialog != null) {
        	   SV_GfxBuffer *gfxa = area;
      		   int use_areaflag;
      		   SV_GfxBuffer *gfxp;
      		   
		   // With an area selected, the dialog works on the area buffer and is told so through
		   // use_areaflag and the area bounds. Otherwise it gets the whole image.
		   if(gfxa!=null) {
			 use_areaflag = 1;
		   } else
			 use_areaflag = 0;
	
		   if(gfxa!=null) {
			gfxp = gfxa;
		   } else
			gfxp = gfx;

    		   OperatorDialog.ShowDialogP(gfxp, progdir, envdir, envarcdir, xpappdir, use_areaflag, areaL, areaT, areaW, areaH);

	           if (OperatorDialog._exit==0) {
			// area is read again after the dialog closes, and the chosen operator runs on the area
			// if one exists, else on the whole image.
			gfxa = area;
			if(gfxa!=null) {
				gfxp = gfxa;
			} else
				gfxp = gfx;
			
			if(gfxp!=null)
			  ret = DoOperation(gfxp, OperatorDialog._svpnum, null);
			else
              		  ret = SVError.SV_ERROR_NO_IMAGE_LOADED;
		   }
    		   else {
		  	// Cancelling the dialog runs nothing and reports no error.
		  	ret = 0;
    	  	   }
    		   OperatorDialog.Dispose();
	    } else
		  ret = SVError.SV_ERROR_NO_IMAGE_LOADED;
	}
	else {
	  ret = SVError.SV_ERROR_NO_IMAGE_LOADED;
	  }

	if(ret!=0)
		 labelStatus.Text = TXT_ERROR + " " + Module1._chartostring(Module1.SVL_GetErrorString(ret));
}

void sVOperatorDefaultsToolStripMenuItem_Click(object sender, System.EventArgs e)
{
	DialogSVPList OperatorDialog = new DialogSVPList();
	
	if(OperatorDialog!=null) {
	    OperatorDialog.ShowDialogS(progdir, envdir, envarcdir, xpappdir);
	    OperatorDialog.Dispose();
	}
}

void sVObjectDefaultsToolStripMenuItem_Click(object sender, System.EventArgs e)
{
	DialogSVOList ObjectDialog = new DialogSVOList();
	
	if(ObjectDialog != null) {
	    ObjectDialog.ShowDialogS(progdir, envdir, envarcdir, xpappdir);
	    ObjectDialog.Dispose();
	}
}

void colorAnalyzerToolStripMenuItem_Click(object sender, System.EventArgs e)
{	
 SV_GfxBuffer* gfx = Module1.SV_GetGfxBuffer();

  if(gfx != null) {
  DialogCPColor CPDialog = new DialogCPColor();
	 
     if(CPDialog != null) {
	 CPDialog.ShowDialogS(gfx, progdir, envdir);
         CPDialog.Dispose();
     }
  }
  else {
    labelStatus.Text = TXT_ERROR + " " + Module1._chartostring(Module1.SVL_GetErrorString(SVError.SV_ERROR_NO_IMAGE_LOADED));
  }

}

void checkBoxMetaLoad_CheckedChanged(object sender, System.EventArgs e)
{
   // Auto-rotate can only be set while metadata loading is on, and fixOrientation needs both boxes
   // checked.
   if(checkBoxMetaLoad.Checked == false)
	   checkBoxRotate.Enabled = false;
   else
	   checkBoxRotate.Enabled = true;
}

void fixOrientationToolStripMenuItem_Click(object sender, System.EventArgs e) {
   SV_GfxBuffer* gfx = Module1.SV_GetGfxBuffer();
   
   if(gfx != null) {
	if((checkBoxRotate.Checked == true) && (checkBoxMetaLoad.Checked == true)) {
		SVOSpecialInfo *meta;
		meta = Module1.SV_GetMetaData();
		if(meta != null) {
			// rotateindex values 2 to 8 each map to a flip, a rotation, or a rotation followed by
			// a flip. A value of 1 or below reports that no change is needed.
			if(meta->rotateindex > 1) {
				// One undo step is taken before the operations, and undoskip stays 1 while they
				// run and returns to 0 afterwards.
				AddUndoStep(gfx);
				undoskip = 1;
				switch(meta->rotateindex) {
					case 2:
						flipXLeftToRightToolStripMenuItem_Click(null,null);
						break;
					case 3:
						rotDeg180ToolStripMenuItem_Click(null,null);
						break;
					case 4:
						rotDeg180ToolStripMenuItem_Click(null,null);
						flipXLeftToRightToolStripMenuItem_Click(null,null);
						break;	
					case 5:
						rotDeg90ToolStripMenuItem_Click(null,null);
						flipXLeftToRightToolStripMenuItem_Click(null,null);
						break;
					case 6:
						rotDeg90ToolStripMenuItem_Click(null,null);
						break;
					case 7:
						rotDeg270ToolStripMenuItem_Click(null,null);
						flipXLeftToRightToolStripMenuItem_Click(null,null);
						break;
					case 8:
						rotDeg270ToolStripMenuItem_Click(null,null);
						break;
						}
				undoskip = 0;
				
				// Set to 1 after all steps, including any reset inside the rotate and flip
				// handlers, so a second call reports no need.
				meta->rotateindex = 1;
			} else {
	 			labelStatus.Text = TXT_AUTOROTATE_NO_NEED;
			}
		}
		else {
	 	labelStatus.Text = TXT_AUTOROTATE_NO_METADATA;
	 	}
 	}

   } else {
	 MessageBox.Show(TXT_NO_FILE_LOADED, TXT_SVIEW5_INFO);
	}
  
}

void imageInformationToolStripMenuItem_Click(object sender, System.EventArgs e)
{
        SV_GfxBuffer* gfx = Module1.SV_GetGfxBuffer();
        
        if(gfx != null) {
        DialogSVGfxInfo InfoDialog = new DialogSVGfxInfo();
	 
     	if(InfoDialog != null) {
	 	// The dialog gets the image buffer together with the file name, file info and subtype text
	 	// currently shown in the labels.
	 	InfoDialog.ShowDialogP(gfx, labelFileName.Text, labelFileInfo.Text, labelSubType.Text);
        	InfoDialog.Dispose();
     	}
        }
        else {
	 labelStatus.Text = TXT_ERROR + " " + Module1._chartostring(Module1.SVL_GetErrorString(SVError.SV_ERROR_NO_IMAGE_LOADED));
	}

}

}

}
