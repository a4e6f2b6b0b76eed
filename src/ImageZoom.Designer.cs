namespace ImageZoom
{
    partial class ImageZoom
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                this.LoadImage("");
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.btPrint = new System.Windows.Forms.Button();
            this.btPagSig = new System.Windows.Forms.Button();
            this.btPagAnt = new System.Windows.Forms.Button();
            this.btZoomInfinite = new System.Windows.Forms.Button();
            this.btZoom11 = new System.Windows.Forms.Button();
            this.btReset = new System.Windows.Forms.Button();
            this.btRotDer = new System.Windows.Forms.Button();
            this.btPagUlt = new System.Windows.Forms.Button();
            this.btRotIzq = new System.Windows.Forms.Button();
            this.btPagPrim = new System.Windows.Forms.Button();
            this.pictureDocument = new System.Windows.Forms.PictureBox();
            this.panelPrint = new System.Windows.Forms.Panel();
            this.btPrintConfig = new System.Windows.Forms.Button();
            this.btPrintCenter = new System.Windows.Forms.Button();
            this.btPrintFit = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureDocument)).BeginInit();
            this.panelPrint.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.btPrint);
            this.panel1.Controls.Add(this.btPagSig);
            this.panel1.Controls.Add(this.btPagAnt);
            this.panel1.Controls.Add(this.btZoomInfinite);
            this.panel1.Controls.Add(this.btZoom11);
            this.panel1.Controls.Add(this.btReset);
            this.panel1.Controls.Add(this.btRotDer);
            this.panel1.Controls.Add(this.btPagUlt);
            this.panel1.Controls.Add(this.btRotIzq);
            this.panel1.Controls.Add(this.btPagPrim);
            this.panel1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.panel1.Location = new System.Drawing.Point(3, 117);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(259, 30);
            this.panel1.TabIndex = 0;
            // 
            // btPrint
            // 
            this.btPrint.BackColor = System.Drawing.Color.White;
            this.btPrint.FlatAppearance.BorderColor = System.Drawing.Color.Red;
            this.btPrint.FlatAppearance.BorderSize = 0;
            this.btPrint.FlatAppearance.MouseDownBackColor = System.Drawing.Color.PapayaWhip;
            this.btPrint.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSkyBlue;
            this.btPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPrint.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btPrint.Image = global::ImageZoom.Properties.Resources.print;
            this.btPrint.Location = new System.Drawing.Point(225, 0);
            this.btPrint.Margin = new System.Windows.Forms.Padding(0);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(25, 23);
            this.btPrint.TabIndex = 9;
            this.btPrint.UseVisualStyleBackColor = false;
            this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
            // 
            // btPagSig
            // 
            this.btPagSig.BackColor = System.Drawing.Color.White;
            this.btPagSig.FlatAppearance.BorderSize = 0;
            this.btPagSig.FlatAppearance.MouseDownBackColor = System.Drawing.Color.PapayaWhip;
            this.btPagSig.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSkyBlue;
            this.btPagSig.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPagSig.Image = global::ImageZoom.Properties.Resources.flecha_negra_der;
            this.btPagSig.Location = new System.Drawing.Point(100, 0);
            this.btPagSig.Margin = new System.Windows.Forms.Padding(0);
            this.btPagSig.Name = "btPagSig";
            this.btPagSig.Size = new System.Drawing.Size(25, 23);
            this.btPagSig.TabIndex = 4;
            this.btPagSig.UseVisualStyleBackColor = false;
            this.btPagSig.Click += new System.EventHandler(this.btPagSig_Click);
            // 
            // btPagAnt
            // 
            this.btPagAnt.BackColor = System.Drawing.Color.White;
            this.btPagAnt.FlatAppearance.BorderSize = 0;
            this.btPagAnt.FlatAppearance.MouseDownBackColor = System.Drawing.Color.PapayaWhip;
            this.btPagAnt.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSkyBlue;
            this.btPagAnt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPagAnt.Image = global::ImageZoom.Properties.Resources.flecha_negra_izq;
            this.btPagAnt.Location = new System.Drawing.Point(27, 0);
            this.btPagAnt.Margin = new System.Windows.Forms.Padding(0);
            this.btPagAnt.Name = "btPagAnt";
            this.btPagAnt.Size = new System.Drawing.Size(25, 23);
            this.btPagAnt.TabIndex = 1;
            this.btPagAnt.UseVisualStyleBackColor = false;
            this.btPagAnt.Click += new System.EventHandler(this.btPagAnt_Click);
            // 
            // btZoomInfinite
            // 
            this.btZoomInfinite.BackColor = System.Drawing.Color.White;
            this.btZoomInfinite.FlatAppearance.BorderColor = System.Drawing.Color.Red;
            this.btZoomInfinite.FlatAppearance.BorderSize = 0;
            this.btZoomInfinite.FlatAppearance.MouseDownBackColor = System.Drawing.Color.PapayaWhip;
            this.btZoomInfinite.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSkyBlue;
            this.btZoomInfinite.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btZoomInfinite.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btZoomInfinite.Image = global::ImageZoom.Properties.Resources.zoomInf;
            this.btZoomInfinite.Location = new System.Drawing.Point(200, 0);
            this.btZoomInfinite.Margin = new System.Windows.Forms.Padding(0);
            this.btZoomInfinite.Name = "btZoomInfinite";
            this.btZoomInfinite.Size = new System.Drawing.Size(25, 23);
            this.btZoomInfinite.TabIndex = 8;
            this.btZoomInfinite.UseVisualStyleBackColor = false;
            this.btZoomInfinite.Click += new System.EventHandler(this.btZoomInfinite_Click);
            // 
            // btZoom11
            // 
            this.btZoom11.BackColor = System.Drawing.Color.White;
            this.btZoom11.FlatAppearance.BorderColor = System.Drawing.Color.Red;
            this.btZoom11.FlatAppearance.BorderSize = 0;
            this.btZoom11.FlatAppearance.MouseDownBackColor = System.Drawing.Color.PapayaWhip;
            this.btZoom11.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSkyBlue;
            this.btZoom11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btZoom11.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btZoom11.Image = global::ImageZoom.Properties.Resources.zoom11;
            this.btZoom11.Location = new System.Drawing.Point(175, 0);
            this.btZoom11.Margin = new System.Windows.Forms.Padding(0);
            this.btZoom11.Name = "btZoom11";
            this.btZoom11.Size = new System.Drawing.Size(25, 23);
            this.btZoom11.TabIndex = 7;
            this.btZoom11.UseVisualStyleBackColor = false;
            this.btZoom11.Click += new System.EventHandler(this.btZoom11_Click);
            // 
            // btReset
            // 
            this.btReset.BackColor = System.Drawing.Color.White;
            this.btReset.FlatAppearance.BorderSize = 0;
            this.btReset.FlatAppearance.MouseDownBackColor = System.Drawing.Color.PapayaWhip;
            this.btReset.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSkyBlue;
            this.btReset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btReset.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btReset.Image = global::ImageZoom.Properties.Resources.zoomtotal;
            this.btReset.Location = new System.Drawing.Point(150, 0);
            this.btReset.Margin = new System.Windows.Forms.Padding(0);
            this.btReset.Name = "btReset";
            this.btReset.Size = new System.Drawing.Size(25, 23);
            this.btReset.TabIndex = 6;
            this.btReset.UseVisualStyleBackColor = false;
            this.btReset.Click += new System.EventHandler(this.btReset_Click);
            // 
            // btRotDer
            // 
            this.btRotDer.BackColor = System.Drawing.Color.White;
            this.btRotDer.FlatAppearance.BorderSize = 0;
            this.btRotDer.FlatAppearance.MouseDownBackColor = System.Drawing.Color.PapayaWhip;
            this.btRotDer.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSkyBlue;
            this.btRotDer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btRotDer.Image = global::ImageZoom.Properties.Resources.rotDer;
            this.btRotDer.Location = new System.Drawing.Point(77, 0);
            this.btRotDer.Margin = new System.Windows.Forms.Padding(0);
            this.btRotDer.Name = "btRotDer";
            this.btRotDer.Size = new System.Drawing.Size(25, 23);
            this.btRotDer.TabIndex = 3;
            this.btRotDer.UseVisualStyleBackColor = false;
            this.btRotDer.Click += new System.EventHandler(this.btRotDer_Click_1);
            // 
            // btPagUlt
            // 
            this.btPagUlt.BackColor = System.Drawing.Color.White;
            this.btPagUlt.FlatAppearance.BorderSize = 0;
            this.btPagUlt.FlatAppearance.MouseDownBackColor = System.Drawing.Color.PapayaWhip;
            this.btPagUlt.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSkyBlue;
            this.btPagUlt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPagUlt.Image = global::ImageZoom.Properties.Resources.pagFin;
            this.btPagUlt.Location = new System.Drawing.Point(125, 0);
            this.btPagUlt.Margin = new System.Windows.Forms.Padding(0);
            this.btPagUlt.Name = "btPagUlt";
            this.btPagUlt.Size = new System.Drawing.Size(25, 23);
            this.btPagUlt.TabIndex = 5;
            this.btPagUlt.UseVisualStyleBackColor = false;
            this.btPagUlt.Click += new System.EventHandler(this.btPagUlt_Click);
            // 
            // btRotIzq
            // 
            this.btRotIzq.BackColor = System.Drawing.Color.White;
            this.btRotIzq.FlatAppearance.BorderSize = 0;
            this.btRotIzq.FlatAppearance.MouseDownBackColor = System.Drawing.Color.PapayaWhip;
            this.btRotIzq.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSkyBlue;
            this.btRotIzq.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btRotIzq.Image = global::ImageZoom.Properties.Resources.rotIzq;
            this.btRotIzq.Location = new System.Drawing.Point(52, 0);
            this.btRotIzq.Margin = new System.Windows.Forms.Padding(0);
            this.btRotIzq.Name = "btRotIzq";
            this.btRotIzq.Size = new System.Drawing.Size(25, 23);
            this.btRotIzq.TabIndex = 2;
            this.btRotIzq.UseVisualStyleBackColor = false;
            this.btRotIzq.Click += new System.EventHandler(this.btRotIzq_Click);
            // 
            // btPagPrim
            // 
            this.btPagPrim.BackColor = System.Drawing.Color.White;
            this.btPagPrim.FlatAppearance.BorderSize = 0;
            this.btPagPrim.FlatAppearance.MouseDownBackColor = System.Drawing.Color.PapayaWhip;
            this.btPagPrim.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSkyBlue;
            this.btPagPrim.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPagPrim.Image = global::ImageZoom.Properties.Resources.pagInicio;
            this.btPagPrim.Location = new System.Drawing.Point(4, 0);
            this.btPagPrim.Margin = new System.Windows.Forms.Padding(0);
            this.btPagPrim.Name = "btPagPrim";
            this.btPagPrim.Size = new System.Drawing.Size(25, 23);
            this.btPagPrim.TabIndex = 0;
            this.btPagPrim.UseVisualStyleBackColor = false;
            this.btPagPrim.Click += new System.EventHandler(this.btPagPrim_Click);
            // 
            // pictureDocument
            // 
            this.pictureDocument.Image = global::ImageZoom.Properties.Resources.document_icon;
            this.pictureDocument.Location = new System.Drawing.Point(0, 0);
            this.pictureDocument.Name = "pictureDocument";
            this.pictureDocument.Size = new System.Drawing.Size(100, 50);
            this.pictureDocument.TabIndex = 4;
            this.pictureDocument.TabStop = false;
            this.pictureDocument.Visible = false;
            // 
            // panelPrint
            // 
            this.panelPrint.BackColor = System.Drawing.Color.White;
            this.panelPrint.Controls.Add(this.btPrintConfig);
            this.panelPrint.Controls.Add(this.btPrintCenter);
            this.panelPrint.Controls.Add(this.btPrintFit);
            this.panelPrint.Location = new System.Drawing.Point(226, 14);
            this.panelPrint.Name = "panelPrint";
            this.panelPrint.Size = new System.Drawing.Size(31, 73);
            this.panelPrint.TabIndex = 10;
            this.panelPrint.Visible = false;
            // 
            // btPrintConfig
            // 
            this.btPrintConfig.BackColor = System.Drawing.Color.White;
            this.btPrintConfig.Cursor = System.Windows.Forms.Cursors.Default;
            this.btPrintConfig.FlatAppearance.BorderColor = System.Drawing.Color.Red;
            this.btPrintConfig.FlatAppearance.BorderSize = 0;
            this.btPrintConfig.FlatAppearance.MouseDownBackColor = System.Drawing.Color.PapayaWhip;
            this.btPrintConfig.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSkyBlue;
            this.btPrintConfig.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPrintConfig.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btPrintConfig.Image = global::ImageZoom.Properties.Resources.printConfig;
            this.btPrintConfig.Location = new System.Drawing.Point(3, 0);
            this.btPrintConfig.Margin = new System.Windows.Forms.Padding(0);
            this.btPrintConfig.Name = "btPrintConfig";
            this.btPrintConfig.Size = new System.Drawing.Size(25, 23);
            this.btPrintConfig.TabIndex = 15;
            this.btPrintConfig.UseVisualStyleBackColor = false;
            this.btPrintConfig.Click += new System.EventHandler(this.btPrintConfig_Click_1);
            // 
            // btPrintCenter
            // 
            this.btPrintCenter.BackColor = System.Drawing.Color.White;
            this.btPrintCenter.Cursor = System.Windows.Forms.Cursors.Default;
            this.btPrintCenter.FlatAppearance.BorderColor = System.Drawing.Color.Red;
            this.btPrintCenter.FlatAppearance.BorderSize = 0;
            this.btPrintCenter.FlatAppearance.MouseDownBackColor = System.Drawing.Color.PapayaWhip;
            this.btPrintCenter.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSkyBlue;
            this.btPrintCenter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPrintCenter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btPrintCenter.Image = global::ImageZoom.Properties.Resources.printCenter;
            this.btPrintCenter.Location = new System.Drawing.Point(3, 23);
            this.btPrintCenter.Margin = new System.Windows.Forms.Padding(0);
            this.btPrintCenter.Name = "btPrintCenter";
            this.btPrintCenter.Size = new System.Drawing.Size(25, 23);
            this.btPrintCenter.TabIndex = 14;
            this.btPrintCenter.UseVisualStyleBackColor = false;
            this.btPrintCenter.Click += new System.EventHandler(this.btPrintCenter_Click_1);
            // 
            // btPrintFit
            // 
            this.btPrintFit.BackColor = System.Drawing.Color.White;
            this.btPrintFit.Cursor = System.Windows.Forms.Cursors.Default;
            this.btPrintFit.FlatAppearance.BorderColor = System.Drawing.Color.Red;
            this.btPrintFit.FlatAppearance.BorderSize = 0;
            this.btPrintFit.FlatAppearance.MouseDownBackColor = System.Drawing.Color.PapayaWhip;
            this.btPrintFit.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSkyBlue;
            this.btPrintFit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPrintFit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btPrintFit.Image = global::ImageZoom.Properties.Resources.printFit;
            this.btPrintFit.Location = new System.Drawing.Point(3, 46);
            this.btPrintFit.Margin = new System.Windows.Forms.Padding(0);
            this.btPrintFit.Name = "btPrintFit";
            this.btPrintFit.Size = new System.Drawing.Size(25, 23);
            this.btPrintFit.TabIndex = 13;
            this.btPrintFit.UseVisualStyleBackColor = false;
            this.btPrintFit.Click += new System.EventHandler(this.btPrintFit_Click);
            // 
            // ImageZoom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.panelPrint);
            this.Controls.Add(this.pictureDocument);
            this.Controls.Add(this.panel1);
            this.Cursor = System.Windows.Forms.Cursors.Cross;
            this.DoubleBuffered = true;
            this.Name = "ImageZoom";
            this.Size = new System.Drawing.Size(326, 150);
            this.Load += new System.EventHandler(this.ImageZoom_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureDocument)).EndInit();
            this.panelPrint.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btPagPrim;
        private System.Windows.Forms.PictureBox pictureDocument;
        private System.Windows.Forms.Button btRotIzq;
        private System.Windows.Forms.Button btRotDer;
        private System.Windows.Forms.Button btPagUlt;
        private System.Windows.Forms.Button btReset;
        private System.Windows.Forms.Button btZoom11;
        private System.Windows.Forms.Button btZoomInfinite;
        private System.Windows.Forms.Button btPagSig;
        private System.Windows.Forms.Button btPagAnt;
        private System.Windows.Forms.Button btPrint;
        private System.Windows.Forms.Panel panelPrint;
        private System.Windows.Forms.Button btPrintConfig;
        private System.Windows.Forms.Button btPrintCenter;
        private System.Windows.Forms.Button btPrintFit;
    }
}
