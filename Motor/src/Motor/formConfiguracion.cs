/*
 * Implements a Windows Forms dialog that edits proxy settings, a remember-user-data flag and a
 * compressed-reports flag, and tests the connection before accepting. The constructor loads the
 * initial values into the controls. The Aceptar handler copies the control states into the public
 * fields and applies the proxy to the Comunicaciones object held in cnx. It then asks that object
 * to check the connection to the server. Closing with DialogResult.OK or Cancel tells the caller
 * whether to read the fields back.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using net;

#endregion

namespace Motor
{
    /// <summary>
    ///   Formulario de Configuración de la aplicación.
    ///   Almacena los datos de:
    ///   - Proxy: para la utilización de comunicaciones a través de servidores proxy.
    ///   - Usuario Qdir: para almacenar el usuario que se utilizará para acceder a los 
    ///     servicios web de consultas.
    /// </summary>
    public class FormConfiguracion : Form
    {
        /// <summary>
        ///   True si se guardan los datos del usuario introducido
        /// </summary>
        public bool recordarDatosUsr;

        /// <summary>
        ///   True si se ha indicado que se van a utilizar datos de acceso de proxy
        /// </summary>
        public bool usaProxy;

        /// <summary>
        ///   Dirección del proxy a utilizar
        /// </summary>
        public string proxydir;

        /// <summary>
        ///   Puerto del proxy a utilizar
        /// </summary>
        public string proxyport;

        /// <summary>
        /// Para la comprobación de la conectividad del proxy.
        /// </summary>
        public Comunicaciones cnx;

        /// <summary>
        /// Envíos comprimidos activo.
        /// </summary>
        public bool enviaInformesComprimidos;
        private Button botonOK;
        private Button buttonCancel;
        private CheckBox checkBoxProxy;
        private CheckBox checkEnviosComprimidos;
        private CheckBox checkRecordarDatos;
        /// <summary>
        /// Released in LiberarComponentes; the null check there covers a form where no container
        /// was ever assigned.
        /// </summary>
        private Container components;
        private GroupBox grupoDatosUsr;
        private GroupBox grupoOpciones;
        private GroupBox groupBox1;
        private Label label1;
        private Label label2;
        private Label label3;
        private TextBox textBoxDir;
        private TextBox textBoxPuerto;

        /// <summary>
        ///   Constructor
        /// </summary>
        public FormConfiguracion(
            bool usaProxy, string dirProxy, string portProxy, bool guardaCredenciales, bool enviaInformesComprimidos)
        {
            // Stays true until every step has run, so the finally block can tell that the
            // constructor threw and dispose the half-built form before the exception propagates.
            bool failed = true;
            try
            {
                InitializeComponent();
                // The proxy text boxes start disabled from InitializeComponent, so they are only
                // filled and enabled through the checkbox when a proxy is in use.
                if (usaProxy)
                {
                    checkBoxProxy.Checked = true;
                    textBoxDir.Text = dirProxy;
                    textBoxPuerto.Text = portProxy;
                }
                else
                {
                    textBoxDir.Enabled = false;
                    textBoxPuerto.Enabled = false;
                }

                // When guardaCredenciales is false the box is both unchecked and disabled, so the
                // user cannot switch remembering on from this dialog.
                checkRecordarDatos.Enabled = guardaCredenciales;
                checkRecordarDatos.Checked = guardaCredenciales;
                this.recordarDatosUsr = guardaCredenciales;

                this.enviaInformesComprimidos = enviaInformesComprimidos;
                if (enviaInformesComprimidos)
                {
                    checkEnviosComprimidos.Checked = true;
                    checkEnviosComprimidos.CheckState = CheckState.Checked;
                }
                else
                {
                    checkEnviosComprimidos.Checked = false;
                    checkEnviosComprimidos.CheckState = CheckState.Unchecked;
                }
                failed = false;
            }
            finally
            {
                if (failed)
                {
                    base.Dispose(true);
                }
            }

        }

        /// <summary>
        /// Builds the three group boxes and two buttons, suspending layout while children are added
        /// and resuming it at the end. The address box accepts at most 15 characters and the port
        /// box at most 5; both start disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.grupoOpciones = new GroupBox();
            this.label3 = new Label();
            this.checkBoxProxy = new CheckBox();
            this.textBoxPuerto = new TextBox();
            this.textBoxDir = new TextBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.botonOK = new Button();
            this.buttonCancel = new Button();
            this.checkRecordarDatos = new CheckBox();
            this.grupoDatosUsr = new GroupBox();
            this.groupBox1 = new GroupBox();
            this.checkEnviosComprimidos = new CheckBox();
            this.grupoOpciones.SuspendLayout();
            this.grupoDatosUsr.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grupoOpciones
            // 
            this.grupoOpciones.AccessibleDescription = "Configuración de acceso a internet";
            this.grupoOpciones.AccessibleName = "Configuración de acceso a internet";
            this.grupoOpciones.AccessibleRole = AccessibleRole.Pane;
            this.grupoOpciones.Controls.Add(this.label3);
            this.grupoOpciones.Controls.Add(this.checkBoxProxy);
            this.grupoOpciones.Controls.Add(this.textBoxPuerto);
            this.grupoOpciones.Controls.Add(this.textBoxDir);
            this.grupoOpciones.Controls.Add(this.label2);
            this.grupoOpciones.Controls.Add(this.label1);
            this.grupoOpciones.ForeColor = Color.Black;
            this.grupoOpciones.Location = new Point(16, 15);
            this.grupoOpciones.Margin = new Padding(2);
            this.grupoOpciones.Name = "grupoOpciones";
            this.grupoOpciones.Padding = new Padding(2);
            this.grupoOpciones.Size = new Size(341, 126);
            this.grupoOpciones.TabIndex = 1;
            this.grupoOpciones.TabStop = false;
            this.grupoOpciones.Text = "Configuración del acceso a Internet";
            // 
            // label3
            // 
            this.label3.AccessibleDescription =
                "Sólo se deben cambiar estos valores en el caso de" +
                " que esté experimentando problemas en la conexión.";
            this.label3.AccessibleName = "Configuración del acceso a internet";
            this.label3.AccessibleRole = AccessibleRole.StaticText;
            this.label3.Location = new Point(12, 23);
            this.label3.Margin = new Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(298, 33);
            this.label3.TabIndex = 2;
            this.label3.Text =
                "Sólo se deben cambiar estos valores en el caso de" +
                " que esté experimentando problemas en la conexión.";
            // 
            // checkBoxProxy
            // 
            this.checkBoxProxy.AccessibleDescription = "Seleccionar esta opción si se utiliza Proxy";
            this.checkBoxProxy.AccessibleName = "Utilizo Proxy";
            this.checkBoxProxy.AccessibleRole = AccessibleRole.CheckButton;
            this.checkBoxProxy.AutoSize = true;
            this.checkBoxProxy.Location = new Point(14, 70);
            this.checkBoxProxy.Margin = new Padding(2);
            this.checkBoxProxy.Name = "checkBoxProxy";
            this.checkBoxProxy.Size = new Size(97, 17);
            this.checkBoxProxy.TabIndex = 3;
            this.checkBoxProxy.Text = "Utilizo un proxy";
            this.checkBoxProxy.UseVisualStyleBackColor = true;
            this.checkBoxProxy.CheckedChanged += new EventHandler(this.checkBoxProxy_CheckedChanged);
            // 
            // textBoxPuerto
            // 
            this.textBoxPuerto.Enabled = false;
            this.textBoxPuerto.Location = new Point(255, 90);
            this.textBoxPuerto.Margin = new Padding(2);
            this.textBoxPuerto.MaxLength = 5;
            this.textBoxPuerto.Name = "textBoxPuerto";
            this.textBoxPuerto.Size = new Size(36, 20);
            this.textBoxPuerto.TabIndex = 7;
            // 
            // textBoxDir
            // 
            this.textBoxDir.AccessibleDescription = "introducir proxy";
            this.textBoxDir.AccessibleName = "introducir proxy";
            this.textBoxDir.AccessibleRole = AccessibleRole.Text;
            this.textBoxDir.Enabled = false;
            this.textBoxDir.Location = new Point(94, 89);
            this.textBoxDir.Margin = new Padding(2);
            this.textBoxDir.MaxLength = 15;
            this.textBoxDir.Name = "textBoxDir";
            this.textBoxDir.Size = new Size(108, 20);
            this.textBoxDir.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AccessibleDescription = "Puerto del proxy";
            this.label2.AccessibleName = "Puerto";
            this.label2.AccessibleRole = AccessibleRole.Text;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(216, 94);
            this.label2.Margin = new Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(41, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Puerto:";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = "Dirección";
            this.label1.AccessibleName = "Dirección";
            this.label1.AccessibleRole = AccessibleRole.StaticText;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(38, 93);
            this.label1.Margin = new Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(55, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Dirección:";
            // 
            // botonOK
            // 
            this.botonOK.AccessibleDescription = "Aceptar";
            this.botonOK.AccessibleName = "Aceptar";
            this.botonOK.AccessibleRole = AccessibleRole.PushButton;
            this.botonOK.Location = new Point(211, 330);
            this.botonOK.Margin = new Padding(2);
            this.botonOK.Name = "botonOK";
            this.botonOK.Size = new Size(62, 24);
            this.botonOK.TabIndex = 10;
            this.botonOK.Text = "Aceptar";
            this.botonOK.UseVisualStyleBackColor = true;
            this.botonOK.Click += new EventHandler(this.botonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleDescription = "Cancelar";
            this.buttonCancel.AccessibleName = "Cancelar";
            this.buttonCancel.AccessibleRole = AccessibleRole.PushButton;
            this.buttonCancel.Location = new Point(292, 330);
            this.buttonCancel.Margin = new Padding(2);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(65, 24);
            this.buttonCancel.TabIndex = 11;
            this.buttonCancel.Text = "Cancelar";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // checkRecordarDatos
            // 
            this.checkRecordarDatos.AccessibleDescription = "Recordar datos de usuario";
            this.checkRecordarDatos.AccessibleName = "Recordar datos de usuario";
            this.checkRecordarDatos.AccessibleRole = AccessibleRole.CheckButton;
            this.checkRecordarDatos.AutoSize = true;
            this.checkRecordarDatos.Location = new Point(14, 27);
            this.checkRecordarDatos.Margin = new Padding(2);
            this.checkRecordarDatos.Name = "checkRecordarDatos";
            this.checkRecordarDatos.Size = new Size(151, 17);
            this.checkRecordarDatos.TabIndex = 9;
            this.checkRecordarDatos.Text = "Recordar datos de usuario";
            this.checkRecordarDatos.UseVisualStyleBackColor = true;
            this.checkRecordarDatos.CheckedChanged += new EventHandler(this.checkRecordarDatos_CheckedChanged);
            // 
            // grupoDatosUsr
            // 
            this.grupoDatosUsr.AccessibleDescription = "Datos de usuario";
            this.grupoDatosUsr.AccessibleName = "Datos de usuario";
            this.grupoDatosUsr.AccessibleRole = AccessibleRole.Pane;
            this.grupoDatosUsr.Controls.Add(this.checkRecordarDatos);
            this.grupoDatosUsr.ForeColor = Color.Black;
            this.grupoDatosUsr.Location = new Point(16, 156);
            this.grupoDatosUsr.Margin = new Padding(2);
            this.grupoDatosUsr.Name = "grupoDatosUsr";
            this.grupoDatosUsr.Padding = new Padding(2);
            this.grupoDatosUsr.Size = new Size(341, 63);
            this.grupoDatosUsr.TabIndex = 8;
            this.grupoDatosUsr.TabStop = false;
            this.grupoDatosUsr.Text = "Datos de usuario";
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = "Datos de usuario";
            this.groupBox1.AccessibleName = "Datos de usuario";
            this.groupBox1.AccessibleRole = AccessibleRole.Pane;
            this.groupBox1.Controls.Add(this.checkEnviosComprimidos);
            this.groupBox1.ForeColor = Color.Black;
            this.groupBox1.Location = new Point(16, 234);
            this.groupBox1.Margin = new Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new Padding(2);
            this.groupBox1.Size = new Size(341, 79);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Envío de informes comprimidos";
            // 
            // checkEnviosComprimidos
            // 
            this.checkEnviosComprimidos.AccessibleDescription = "Recordar datos de usuario";
            this.checkEnviosComprimidos.AccessibleName = "Recordar datos de usuario";
            this.checkEnviosComprimidos.AccessibleRole = AccessibleRole.CheckButton;
            this.checkEnviosComprimidos.AutoSize = true;
            this.checkEnviosComprimidos.Location = new Point(14, 27);
            this.checkEnviosComprimidos.Margin = new Padding(2);
            this.checkEnviosComprimidos.Name = "checkEnviosComprimidos";
            this.checkEnviosComprimidos.Size = new Size(175, 17);
            this.checkEnviosComprimidos.TabIndex = 9;
            this.checkEnviosComprimidos.Text = "Enviar los informes comprimidos";
            this.checkEnviosComprimidos.UseVisualStyleBackColor = true;
            // 
            // FormConfiguracion
            // 
            this.AccessibleDescription = "Formulario de configuración de proxy de acceso a internet";
            this.AccessibleName = "Formulario de configuración de proxy";
            this.AccessibleRole = AccessibleRole.Window;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(372, 365);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.grupoDatosUsr);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.botonOK);
            this.Controls.Add(this.grupoOpciones);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Margin = new Padding(2);
            this.Name = "FormConfiguracion";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Configuracion de acceso a internet";
            this.grupoOpciones.ResumeLayout(false);
            this.grupoOpciones.PerformLayout();
            this.grupoDatosUsr.ResumeLayout(false);
            this.grupoDatosUsr.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Keeps both proxy text boxes editable only while the proxy checkbox is ticked.
        /// </summary>
        private void checkBoxProxy_CheckedChanged(object sender, EventArgs e)
        {
            this.textBoxDir.Enabled = this.checkBoxProxy.Checked;
            this.textBoxPuerto.Enabled = this.checkBoxProxy.Checked;
        }

        /// <summary>
        /// Accepts the dialog and closes it only if the proxy data parse and the connectivity check
        /// passes or the user agrees to keep a failing setup. Otherwise it leaves the form open,
        /// showing a warning when a proxy was requested.
        /// </summary>
        private void botonOK_Click(object sender, EventArgs e)
        {

            bool ok = true;

            Cursor.Current = Cursors.AppStarting;

            this.recordarDatosUsr = checkRecordarDatos.Checked;

            // Reset first so that an unticked box always leaves usaProxy false.
            this.usaProxy = false;
            if (checkBoxProxy.Checked == true)
            {
                this.usaProxy = checkBoxProxy.Checked;

                // Both the address and the port must be non-empty, or validation fails and the
                // port is never parsed.
                if (textBoxDir.Text.Length > 0 && textBoxPuerto.Text.Length > 0)
                {
                    this.proxydir = textBoxDir.Text;
                }
                else
                {
                    ok = false;
                }
            }
            else
            {
                // With no proxy the dialog closes with OK at once; ok is set to false so the proxy
                // and connectivity steps below are skipped.
                ok = false;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }

            if (checkEnviosComprimidos.Checked)
            {
                this.enviaInformesComprimidos = true;
            }
            else
            {
                this.enviaInformesComprimidos = false;
            }

            //
            // Prueba de la conexión a través del proxy.
            //
            cnx.UsarProxy("");

            // The proxy is cleared just above, so a port that fails to parse leaves no earlier
            // proxy applied.
            if (ok && checkBoxProxy.Checked)
            {
                try
                {
                    // Non-numeric text such as "80a" makes int.Parse throw, and the catch below
                    // turns that into ok = false.
                    int puerto = int.Parse(textBoxPuerto.Text);
                    // IPEndPoint.MinPort is 0 and MaxPort is 65535, so "0" and "70000" are
                    // rejected while "8080" applies the proxy as the address text followed by
                    // ":8080".
                    if (puerto > IPEndPoint.MinPort && puerto <= IPEndPoint.MaxPort)
                    {
                        cnx.UsarProxy(proxydir + ":" + textBoxPuerto.Text);
                    }
                    else
                    {
                        ok = false;
                    }
                }
                catch (Exception)
                {
                    ok = false;
                }

            }

            // Stored whether or not the port passed validation.
            this.proxyport = textBoxPuerto.Text;

            if (ok)
            {

                try
                {
                    if (!cnx.CompruebaConectividadServidor())
                    {
                        //
                        // Problemas de conexión a internet.
                        //
                        var result = MessageBox.Show(
                            this,
                            "No se puede establecer conectividad con el servidor web de ConAn.\n" +
                            "¿Desea almacenar esta configuración?",
                            "Problema conectividad.",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Asterisk);
                        // Answering No leaves the form open; ok stays true, so the handler returns
                        // below without showing the proxy warning.
                        if (result == DialogResult.Yes)
                        {
                            this.DialogResult = DialogResult.OK;
                            this.Close();
                        }
                    }
                    else
                    {
                        // Conexión OK con el Servidor
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
                catch (Exception)
                {
                    ok = false;
                }

                // Only an exception from the connectivity check falls through to the warning.
                if (ok)
                {
                    return;
                }
            }
            // The warning appears only for a ticked proxy, because the no-proxy path has already
            // closed the form.
            if (this.checkBoxProxy.Checked)
            {
                MessageBox.Show(
                    "No se puede asignar este proxy. Los datos introducidos son incorrectos.",
                    "Configuración incorrecta del proxy.",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }


        }

        /// <summary>
        /// Discards the edits; the public fields keep whatever values they held before.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void checkRecordarDatos_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On explicit disposal the components are released first, and the finally block still runs
        /// the base disposal if that release throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.LiberarComponentes();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void LiberarComponentes()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
    }

}
