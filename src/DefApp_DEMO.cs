/*
 * A Windows Forms panel drives two output pins of a USB board through the FTDI D2XX driver. On
 * load it opens the board's first device, sets bits 3 and 7 as outputs and writes a zero byte.
 * Each radio button then sets or clears one bit of a shared one-byte buffer and writes it. Every
 * write opens the device through OpenDevice and closes it afterwards, so no handle stays open
 * between events. DefApp_DEMO names the application and creates these panels.
 */
using System;

using CALNERO.UsbConfig.Library;

namespace CALNERO.UsbConfig.AppDEMO
{
    public class apDEMO_Main : CALNERO.UsbConfig.Library.apAppPanel
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox gAD3;
        private System.Windows.Forms.RadioButton rbHIGH3;
        private System.Windows.Forms.RadioButton rbLOW3;
        private System.Windows.Forms.GroupBox gAD7;
        private System.Windows.Forms.RadioButton rbHIGH7;
        private System.Windows.Forms.RadioButton rbLOW7;

        /// <summary>
        /// Created in the Load handler and reused by every CheckedChanged handler, so those
        /// handlers rely on Load having run first.
        /// </summary>
        private FTD2XX_NET.FTDI ppDev;
        /// <summary>
        /// Holds the state of both pins together: bit 0x08 follows the AD3 buttons and bit 0x80 the
        /// AD7 buttons, so each handler must change only its own bit.
        /// </summary>
        private byte[] ppOut = new byte[1];

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gAD3 = new System.Windows.Forms.GroupBox();
            this.rbHIGH3 = new System.Windows.Forms.RadioButton();
            this.rbLOW3 = new System.Windows.Forms.RadioButton();
            this.gAD7 = new System.Windows.Forms.GroupBox();
            this.rbHIGH7 = new System.Windows.Forms.RadioButton();
            this.rbLOW7 = new System.Windows.Forms.RadioButton();
            this.gAD3.SuspendLayout();
            this.gAD7.SuspendLayout();
            this.SuspendLayout();
            // 
            // gAD3
            // 
            this.gAD3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gAD3.Controls.Add(this.rbHIGH3);
            this.gAD3.Controls.Add(this.rbLOW3);
            this.gAD3.Location = new System.Drawing.Point(3, 3);
            this.gAD3.Name = "gAD3";
            this.gAD3.Size = new System.Drawing.Size(191, 48);
            this.gAD3.TabIndex = 0;
            this.gAD3.TabStop = false;
            this.gAD3.Text = "AD3";
            // 
            // rbHIGH3
            // 
            this.rbHIGH3.AutoSize = true;
            this.rbHIGH3.Location = new System.Drawing.Point(6, 19);
            this.rbHIGH3.Name = "rbHIGH3";
            this.rbHIGH3.Size = new System.Drawing.Size(52, 17);
            this.rbHIGH3.TabIndex = 2;
            this.rbHIGH3.Text = "HIGH";
            this.rbHIGH3.UseVisualStyleBackColor = true;
            this.rbHIGH3.CheckedChanged += new System.EventHandler(this.rbHIGH3_CheckedChanged);
            // 
            // rbLOW3
            // 
            this.rbLOW3.AutoSize = true;
            this.rbLOW3.Checked = true;
            this.rbLOW3.Location = new System.Drawing.Point(96, 19);
            this.rbLOW3.Name = "rbLOW3";
            this.rbLOW3.Size = new System.Drawing.Size(50, 17);
            this.rbLOW3.TabIndex = 1;
            this.rbLOW3.TabStop = true;
            this.rbLOW3.Text = "LOW";
            this.rbLOW3.UseVisualStyleBackColor = true;
            this.rbLOW3.CheckedChanged += new System.EventHandler(this.rbLOW3_CheckedChanged);
            // 
            // gAD7
            // 
            this.gAD7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gAD7.Controls.Add(this.rbHIGH7);
            this.gAD7.Controls.Add(this.rbLOW7);
            this.gAD7.Location = new System.Drawing.Point(3, 57);
            this.gAD7.Name = "gAD7";
            this.gAD7.Size = new System.Drawing.Size(191, 48);
            this.gAD7.TabIndex = 3;
            this.gAD7.TabStop = false;
            this.gAD7.Text = "AD7";
            // 
            // rbHIGH7
            // 
            this.rbHIGH7.AutoSize = true;
            this.rbHIGH7.Location = new System.Drawing.Point(6, 19);
            this.rbHIGH7.Name = "rbHIGH7";
            this.rbHIGH7.Size = new System.Drawing.Size(52, 17);
            this.rbHIGH7.TabIndex = 2;
            this.rbHIGH7.Text = "HIGH";
            this.rbHIGH7.UseVisualStyleBackColor = true;
            this.rbHIGH7.CheckedChanged += new System.EventHandler(this.rbHIGH7_CheckedChanged);
            // 
            // rbLOW7
            // 
            this.rbLOW7.AutoSize = true;
            this.rbLOW7.Checked = true;
            this.rbLOW7.Location = new System.Drawing.Point(96, 19);
            this.rbLOW7.Name = "rbLOW7";
            this.rbLOW7.Size = new System.Drawing.Size(50, 17);
            this.rbLOW7.TabIndex = 1;
            this.rbLOW7.TabStop = true;
            this.rbLOW7.Text = "LOW";
            this.rbLOW7.UseVisualStyleBackColor = true;
            this.rbLOW7.CheckedChanged += new System.EventHandler(this.rbLOW7_CheckedChanged);
            // 
            // apDEMO_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.Controls.Add(this.gAD7);
            this.Controls.Add(this.gAD3);
            this.Name = "apDEMO_Main";
            this.Size = new System.Drawing.Size(201, 109);
            this.Load += new System.EventHandler(this.apDEMO_Main_Load);
            this.gAD3.ResumeLayout(false);
            this.gAD3.PerformLayout();
            this.gAD7.ResumeLayout(false);
            this.gAD7.PerformLayout();
            this.ResumeLayout(false);
        }

        public apDEMO_Main( UsbBoard board )
        {
            InitializeComponent();
            // Kept for OpenDevice, which reads the location ID of the board's first device.
            ppBoard = board;
        }

        private void apDEMO_Main_Load(object sender, EventArgs e)
        {
            FTD2XX_NET.FTDI.FT_STATUS sts;
            UInt32 n = 0;

            ppDev = new FTD2XX_NET.FTDI();
            if (!OpenDevice())
            {
                return;
            }

            // In the D2XX call SetBitMode(mask, mode), mask 0x88 makes bits 3 and 7 outputs and
            // mode 0x01 selects asynchronous bit-bang.
            sts = ppDev.SetBitMode(0x88, 0x01);
            if (sts != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
            {
                System.Windows.Forms.MessageBox.Show("set bit mode error");
                ppDev.Close();
                return;
            }

            // Starts both pins low, which matches the LOW buttons being checked by default in the
            // designer.
            ppOut = new byte[1];
            ppOut[0] = 0;
            sts = ppDev.Write(ppOut, 1, ref n);
            if (sts != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
            {
                System.Windows.Forms.MessageBox.Show("write error");
                ppDev.Close();
                return;
            }

            ppDev.Close();
        }

        /// <summary>
        /// CheckedChanged fires both for the button that gets checked and for the one that gets
        /// unchecked; the Checked test lets only the newly checked button write.
        /// </summary>
        private void rbLOW3_CheckedChanged(object sender, EventArgs e)
        {
            FTD2XX_NET.FTDI.FT_STATUS sts;
            UInt32 n = 0;

            if (((System.Windows.Forms.RadioButton)sender).Checked == true)
            {
                // Clears bit 3 and keeps bit 7, for example 0x88 & ~0x08 gives 0x80, so AD7 stays
                // high.
                ppOut[0] = (byte)(ppOut[0] & (~0x08));

                if (!OpenDevice())
                {
                    return;
                }

                sts = ppDev.Write(ppOut, 1, ref n);
                if (sts != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                {
                    System.Windows.Forms.MessageBox.Show("write error");
                    ppDev.Close();
                    return;
                }

                ppDev.Close();
            }
        }

        private void rbHIGH3_CheckedChanged(object sender, EventArgs e)
        {
            FTD2XX_NET.FTDI.FT_STATUS sts;
            UInt32 n = 0;

            if (((System.Windows.Forms.RadioButton)sender).Checked == true)
            {
                // Sets bit 3 without touching bit 7, for example 0x80 | 0x08 gives 0x88.
                ppOut[0] = (byte)(ppOut[0] | 0x08);

                if (!OpenDevice())
                {
                    return;
                }

                sts = ppDev.Write(ppOut, 1, ref n);
                if (sts != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                {
                    System.Windows.Forms.MessageBox.Show("write error");
                    ppDev.Close();
                    return;
                }

                ppDev.Close();
            }
        }

        private void rbLOW7_CheckedChanged(object sender, EventArgs e)
        {
            FTD2XX_NET.FTDI.FT_STATUS sts;
            UInt32 n = 0;

            if (((System.Windows.Forms.RadioButton)sender).Checked == true)
            {
                // Clears bit 7 and keeps bit 3, for example 0x88 & ~0x80 gives 0x08.
                ppOut[0] = (byte)(ppOut[0] & (~0x80));

                if (!OpenDevice())
                {
                    return;
                }

                sts = ppDev.Write(ppOut, 1, ref n);
                if (sts != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                {
                    System.Windows.Forms.MessageBox.Show("write error");
                    ppDev.Close();
                    return;
                }

                ppDev.Close();
            }
        }

        private void rbHIGH7_CheckedChanged(object sender, EventArgs e)
        {
            FTD2XX_NET.FTDI.FT_STATUS sts;
            UInt32 n = 0;

            if (((System.Windows.Forms.RadioButton)sender).Checked == true)
            {
                // Sets bit 7 and keeps bit 3, for example 0x08 | 0x80 gives 0x88.
                ppOut[0] = (byte)(ppOut[0] | 0x80);

                if (!OpenDevice())
                {
                    return;
                }

                sts = ppDev.Write(ppOut, 1, ref n);
                if (sts != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                {
                    System.Windows.Forms.MessageBox.Show("write error");
                    ppDev.Close();
                    return;
                }

                ppDev.Close();
            }
        }

        /// <summary>
        /// Opens ppDev by the location ID of the board's first device. On failure it shows a
        /// message and returns false, and callers then skip the write.
        /// </summary>
        private Boolean OpenDevice()
        {
            if (ppDev.OpenByLocation((UInt32)ppBoard.Devices[0].DeviceLocID) != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
            {
                System.Windows.Forms.MessageBox.Show("open error");
                return (false);
            }
            return (true);
        }
    }


    /// <summary>
    /// DEMO后期应用接口
    /// </summary>
    public class DefApp_DEMO : DefApp
    {
        public DefApp_DEMO()
        {
            ppName = "DEMO";
            ppDescription = "DLP-2232M Velvoro DEMO application";
        }

        /// <summary>
        /// Each call builds a fresh panel bound to the given board.
        /// </summary>
        public override apAppPanel GetNewAppPanel(UsbBoard board)
        {
            apDEMO_Main panel = new apDEMO_Main(board);
            return (panel);
        }

        /// <summary>
        /// Returns null for any name, so this application offers no function panels.
        /// </summary>
        public override apAppPanel GetFuncAppPanel(string name, UsbBoard board, object boardif)
        {
            return(null);
        }
    }



}
