/*
 * Edits the SOLROTIAHubSvc settings kept as XML under the common application data folder. On load,
 * LoadDataFromFile fills the controls from the file, or from the class defaults when the file is
 * missing or unreadable. Change handlers are attached only afterwards, so that loading does not
 * count as an edit. The enabled state of the save button serves as the shared unsaved-changes
 * flag: any edit sets it, a successful save clears it, and closing or cancelling asks to save only
 * while it is set. Saving copies the controls back into the single service instance and writes it
 * out.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Globalization;

namespace EldaRia
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Created in LoadDataFromFile and reused by SalvaDati, so Load must run before any save.
        /// </summary>
        private SOLROTIAHubSvc service;
        public string XML_DIR = @"zalsalin\SOLROTIAHubSvc\";
        public string XML_FILE = "SOLROTIAHubSvc.cfg";
        /// <summary>
        /// Filled in by LoadDataFromFile; SalvaDati rebuilds the same path instead of reading this
        /// field.
        /// </summary>
        public string XML_FILEPATH = "";
        
        public Form1()
        {
            InitializeComponent();
        }

        private void OnClickBtnSelectPathXml(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    string val = fbd.SelectedPath;
                    Console.WriteLine(val);

                    // Paths starting with a backslash, such as network shares, are rejected here
                    // and again in SalvaDati, because the text box can also be typed into.
                    if (IsLocalFolder(val))
                    {
                        Console.WriteLine("path ok");
                        this.ui_input_path.Text = val;
                    }
                    else
                    {
                        Console.WriteLine("errore path");
                        MessageBox.Show("Attenzione, immettere un percorso valido.\nSono consentiti solo i percorsi locali.");
                    }
                }
            }   
        }

        private bool ControlloFileDir(string filePathName)
        {
            // Creates the folder when it does not exist yet; a failure to create it surfaces as an
            // exception from CreateDirectory.
            return Directory.Exists(filePathName) || Directory.CreateDirectory(filePathName) != null;
        }

        private bool IsLocalFolder(string path)
        {
            bool boolCheckPathRef = false;
            CultureInfo culture = new CultureInfo("it-IT");

            // Case-insensitive prefix test: C:\fepdata passes, while \\server\share or \folder
            // fails.
            if (!path.StartsWith(@"\", true, culture)) 
            {
                boolCheckPathRef = true;
            }

            return boolCheckPathRef;
        }

        private void SOLROTIAHubSvc_load(object sender, EventArgs e)
        {
            // Handlers are attached after loading so that filling the controls does not enable the
            // save button; only CaricaDatiDefault enables it, deliberately.
            LoadDataFromFile();
            this.ui_input_path.TextChanged += new EventHandler(this.OnChangePath);
            this.ui_port.ValueChanged += new EventHandler(this.OnChangePath);
            this.ui_backup.Click += new EventHandler(this.OnChangePath);
            this.ui_npack.ValueChanged += new EventHandler(this.OnChangePath);
            this.ui_rpt.ValueChanged += new EventHandler(this.OnChangePath);
        }

        private void LoadDataFromFile()
        {
            service = new SOLROTIAHubSvc();
            SOLROTIAHubSvc servicefromxml;

            // On a typical system this gives C:\ProgramData\zalsalin\SOLROTIAHubSvc\SOLROTIAHubSvc.cfg.
            XML_FILEPATH = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\" + XML_DIR + XML_FILE;

            // The folder is created up front so that a later save can write the file into it.
            if (ControlloFileDir(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\" + XML_DIR))
            {
                if (File.Exists(XML_FILEPATH))
                {
                    // A null result means the file could not be read or parsed; the user is warned
                    // and the defaults are shown with saving enabled, so saving replaces the file.
                    servicefromxml = service.Deserialize(XML_FILEPATH);

                    if (servicefromxml != null)
                    {
                        CaricaDatiFile(servicefromxml);
                    }
                    else
                    {
                        MessageBox.Show("Attenzione, è già presente un file xml ma con una struttura non compatibile con il programma. Al salvataggio, il file in questione verrà sovrascritto.", XML_FILE, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        CaricaDatiDefault(service);
                    }
                }
                else
                {
                    Console.WriteLine("FILE NON ESISTE");
                    // Defaults go through CaricaDatiDefault, which also enables saving, so a first
                    // run can write the file straight away.
                    CaricaDatiDefault(service);  
                } 
            }
        }
    
        private void CaricaDatiDefault(SOLROTIAHubSvc service)
        {
            this.ui_input_path.Text = service.basedir;
            // Setting Value throws if the number lies outside the control's range (port 1024 to
            // 65535, both counts 1 to 30), so a file holding such a value fails at this point.
            this.ui_port.Value = service.port;
            if (service.backup == 1)
            {
                this.ui_backup.Checked = true;
            }
            this.ui_npack.Value = service.npack;
            this.ui_rpt.Value = service.nrpt;
            SalvataggioDisponibile(true);
        }
 
        /// <summary>
        /// Unlike CaricaDatiDefault, leaves the save button as it is, since the shown values match
        /// the file.
        /// </summary>
        private void CaricaDatiFile(SOLROTIAHubSvc service)
        {
            this.ui_input_path.Text = service.basedir;
            this.ui_port.Value = service.port;
            if (service.backup == 1)
            {
                this.ui_backup.Checked = true;
            }
            this.ui_npack.Value = service.npack;
            this.ui_rpt.Value = service.nrpt;
        }

        /// <summary>
        /// Any edit to a control marks the data as unsaved by enabling the save button.
        /// </summary>
        private void OnChangePath(object sender, EventArgs e)
        {
            SalvataggioDisponibile(true);
        }

        private void SalvataggioDisponibile(bool v)
        {
            this.ui_btn_salva.Enabled = v;
        }

        private void OnClickSalva(object sender, EventArgs e)
        {
            CheckSalvaDati();  
        }

        private void CheckSalvaDati()
        {
            if (SalvaDati())
            {
                MessageBox.Show("Salvataggio dati eseguito correttamente.\n\nSi ricorda di riavvare il connettore fep/var hub affinchè le modifiche siano effettivamente acquisite", "Salvataggio SOLROTIAHubSvc", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                // Disabling the button clears the unsaved flag, so closing afterwards no longer
                // prompts.
                SalvataggioDisponibile(false);
            }
            else
            {
                MessageBox.Show("Salvataggio dati fallito", "Salvataggio SOLROTIAHubSvc", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private bool SalvaDati()
        {
            bool ok = false;
            // Checked again because the path text box can be edited by hand, not only through the
            // folder dialog.
            if (!IsLocalFolder(this.ui_input_path.Text))
            {
                MessageBox.Show("Attenzione, immettere un percorso valido.\nSono consentiti solo i percorsi locali.");
                return ok;
            }
            service.basedir = this.ui_input_path.Text;
            // The decimal value is turned into text and parsed back, for example 9229m becomes
            // "9229" and then 9229.
            service.port = int.Parse(this.ui_port.Value.ToString());
            service.backup = BackupTrueFalse();
            service.npack = int.Parse(this.ui_npack.Value.ToString());
            service.nrpt = int.Parse(this.ui_rpt.Value.ToString());

            // Any exception from writing, such as a denied or locked file, is logged to the
            // console and reported to the caller as a failed save.
            try
            {
                service.Serialize(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\" + XML_DIR + XML_FILE);
                ok = true;
            }
            catch(Exception e)
            {
                Console.WriteLine(e);
                ok = false;
            }
    
            return ok;
        }

        /// <summary>
        /// Maps the checkbox to the 0 or 1 integer stored in the backup field.
        /// </summary>
        private int BackupTrueFalse()
        {
            int bool_backup = 0;

            if(this.ui_backup.Checked)
            {
                bool_backup = 1;
            }

            return bool_backup;
        }

        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            // Only a close started by the user prompts; Application.Exit in OnClickAnnulla closes
            // with a different reason, so the question is not asked twice.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (CheckFileSavedForce())
                {
                    CheckSalvaDati();
                }
            }
        }

        private bool CheckFileSavedForce()
        {
            bool check = false;
            // The prompt appears only while there are unsaved edits, and its default button is No.
            if(this.ui_btn_salva.Enabled)
            {
                if (MessageBox.Show("Attenzione, prima di chiudere, vuoi salvare i dati da te inseriti o modificati?", XML_FILE, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    check = true;
                }
            }

            return check;
        }

        private void OnClickAnnulla(object sender, EventArgs e)
        {
            if(CheckFileSavedForce())
            {
                CheckSalvaDati();
            }
            // Exits whether or not saving succeeded; a failed save has already shown its error.
            Application.Exit();
        }
    }
}
