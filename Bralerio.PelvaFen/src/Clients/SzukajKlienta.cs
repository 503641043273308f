/*
 * Shows a modal dialog that edits a search-parameters object owned by the caller. The constructor
 * stores that object and trims the phrase passed in. OnLoad fills the target list, binds the
 * phrase box and the selected target to the object, and sets the three match-mode radio buttons
 * from it. Steruj enables the search button only while the phrase holds non-blank text. When the
 * dialog closes with OK, the radio states are written back to the object.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Milanix.CommonComponents.Forms;


namespace Bralerio.PelvaFen.Clients
{
  public class SzukajKlienta : Form
  {
    private IContainer components = null;
    private CButton anulujPrzycisk;
    private CButton szukajPrzycisk;
    private CTextBox fraza;
    private CLabel frazaNapis;
    private CLabel celSzukaniaNapis;
    private CComboBox celSzukania;
    private ParametryPoszukiwaniaKlienta parametry = null;
    private CRadioButton naPoczatku;
    private CRadioButton wCalosci;
    private CRadioButton zawieraSie;


    public SzukajKlienta() { InitializeComponent(); }

    /// <summary>
    /// A null phrase keeps the object's existing Fraza. A phrase such as "  Kowal " is stored as
    /// "Kowal".
    /// </summary>
    public SzukajKlienta(ref ParametryPoszukiwaniaKlienta pParametry, String pFraza) : this()
    {
      if (pParametry==null) throw new ArgumentNullException("pParametry");
      parametry = pParametry;
      if (pFraza!=null) parametry.Fraza = pFraza.Trim();
    }


    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      // The parameterless constructor leaves parametry null, so the dialog then opens empty and
      // unbound.
      if (DesignMode || parametry == null) return;
      celSzukania.Items.Add(CeleSzukania.Adres);
      celSzukania.Items.Add(CeleSzukania.Nazwa);
      celSzukania.Items.Add(CeleSzukania.Skrot);
      fraza.DataBindings.Add("Text", parametry, "Fraza");
      celSzukania.DataBindings.Add("SelectedItem", parametry, "CelSzukania");
      wCalosci.Checked = parametry.WCalosci;
      zawieraSie.Checked = parametry.ZawieraSie;
      naPoczatku.Checked = parametry.NaPoczatku;
      if (fraza.Text.Length > 0)
      {
        fraza.SelectionStart = fraza.Text.Length; //coursor at the end
      }
      // The first call covers a preset phrase, which would otherwise leave the designer-disabled
      // button off.
      Steruj();

      fraza.Validated += (sender, args) => { Steruj(); };
      fraza.TextChanged += (sender, args) => { Steruj(); };
    }


    protected override void OnClosing(CancelEventArgs e)
    {
      base.OnClosing(e);
      // On Cancel or any other close, the radio choices are discarded and the object's flags stay
      // as they were.
      if (DialogResult==DialogResult.OK&&parametry!=null)
      {
        parametry.NaPoczatku = naPoczatku.Checked;
        parametry.WCalosci = wCalosci.Checked;
        parametry.ZawieraSie = zawieraSie.Checked;
      }
    }

    private void Steruj()
    {
      // Whitespace-only input such as "   " counts as blank and keeps the OK button disabled.
      if (String.IsNullOrWhiteSpace(fraza.Text)) { szukajPrzycisk.Enabled = false; }
      else { szukajPrzycisk.Enabled = true; }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
      this.anulujPrzycisk = new CButton();
      this.szukajPrzycisk = new CButton();
      this.fraza = new CTextBox();
      this.frazaNapis = new CLabel();
      this.celSzukaniaNapis = new CLabel();
      this.celSzukania = new CComboBox();
      this.naPoczatku = new CRadioButton();
      this.wCalosci = new CRadioButton();
      this.zawieraSie = new CRadioButton();
      this.SuspendLayout();
      // 
      // anulujPrzycisk
      // 
      this.anulujPrzycisk.Anchor = AnchorStyles.Bottom|AnchorStyles.Right;
      this.anulujPrzycisk.DialogResult = DialogResult.Cancel;
      this.anulujPrzycisk.Location = new System.Drawing.Point(295, 178);
      this.anulujPrzycisk.Name = "anulujPrzycisk";
      this.anulujPrzycisk.Size = new System.Drawing.Size(75, 23);
      this.anulujPrzycisk.TabIndex = 8;
      this.anulujPrzycisk.Text = "&Anuluj";
      this.anulujPrzycisk.UseVisualStyleBackColor = true;
      // 
      // szukajPrzycisk
      // 
      this.szukajPrzycisk.Anchor = AnchorStyles.Bottom|AnchorStyles.Right;
      this.szukajPrzycisk.DialogResult = DialogResult.OK;
      this.szukajPrzycisk.Enabled = false;
      this.szukajPrzycisk.Location = new System.Drawing.Point(214, 178);
      this.szukajPrzycisk.Name = "szukajPrzycisk";
      this.szukajPrzycisk.Size = new System.Drawing.Size(75, 23);
      this.szukajPrzycisk.TabIndex = 7;
      this.szukajPrzycisk.Text = "&Szukaj >>";
      this.szukajPrzycisk.UseVisualStyleBackColor = true;
      // 
      // fraza
      // 
      this.fraza.Location = new System.Drawing.Point(96, 12);
      this.fraza.Name = "fraza";
      this.fraza.Size = new System.Drawing.Size(273, 20);
      this.fraza.TabIndex = 1;
      // 
      // frazaNapis
      // 
      this.frazaNapis.Location = new System.Drawing.Point(12, 15);
      this.frazaNapis.Name = "frazaNapis";
      this.frazaNapis.Size = new System.Drawing.Size(78, 13);
      this.frazaNapis.TabIndex = 0;
      this.frazaNapis.Text = "Szukana fraza:";
      // 
      // celSzukaniaNapis
      // 
      this.celSzukaniaNapis.Location = new System.Drawing.Point(12, 41);
      this.celSzukaniaNapis.Name = "celSzukaniaNapis";
      this.celSzukaniaNapis.Size = new System.Drawing.Size(53, 13);
      this.celSzukaniaNapis.TabIndex = 2;
      this.celSzukaniaNapis.Text = "Szukaj w:";
      // 
      // celSzukania
      // 
      this.celSzukania.FormattingEnabled = true;
      this.celSzukania.Location = new System.Drawing.Point(96, 38);
      this.celSzukania.Name = "celSzukania";
      this.celSzukania.Size = new System.Drawing.Size(273, 21);
      this.celSzukania.TabIndex = 3;
      // 
      // naPoczatku
      // 
      this.naPoczatku.Checked = true;
      this.naPoczatku.Location = new System.Drawing.Point(96, 65);
      this.naPoczatku.Name = "naPoczatku";
      this.naPoczatku.Size = new System.Drawing.Size(227, 17);
      this.naPoczatku.TabIndex = 4;
      this.naPoczatku.TabStop = true;
      this.naPoczatku.Text = "Szukanie na początku porównywanej frazy";
      this.naPoczatku.UseVisualStyleBackColor = true;
      // 
      // wCalosci
      // 
      this.wCalosci.Location = new System.Drawing.Point(96, 88);
      this.wCalosci.Name = "wCalosci";
      this.wCalosci.Size = new System.Drawing.Size(132, 17);
      this.wCalosci.TabIndex = 5;
      this.wCalosci.Text = "Szukanie całości frazy";
      this.wCalosci.UseVisualStyleBackColor = true;
      // 
      // zawieraSie
      // 
      this.zawieraSie.Location = new System.Drawing.Point(96, 111);
      this.zawieraSie.Name = "zawieraSie";
      this.zawieraSie.Size = new System.Drawing.Size(157, 17);
      this.zawieraSie.TabIndex = 6;
      this.zawieraSie.Text = "Szukanie typu \"zawiera się\"";
      this.zawieraSie.UseVisualStyleBackColor = true;
      // 
      // SzukajKlienta
      // 
      this.AcceptButton = this.szukajPrzycisk;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.CancelButton = this.anulujPrzycisk;
      this.ClientSize = new System.Drawing.Size(382, 213);
      this.Controls.Add(this.zawieraSie);
      this.Controls.Add(this.wCalosci);
      this.Controls.Add(this.naPoczatku);
      this.Controls.Add(this.celSzukania);
      this.Controls.Add(this.celSzukaniaNapis);
      this.Controls.Add(this.frazaNapis);
      this.Controls.Add(this.fraza);
      this.Controls.Add(this.szukajPrzycisk);
      this.Controls.Add(this.anulujPrzycisk);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SzukajKlienta";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "Szukaj";
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
