/*
 * Runs a login panel on one tab page: two text boxes and a login button, or, after a successful
 * login, a message label with logout and account buttons. Setup must run before any login attempt.
 * It stores the shared data, the owner form, two link IDs, two settings objects and the login
 * delegate, and fills the text boxes from the settings. Login clicks, logout clicks (after both
 * boxes are blanked) and Enter in either box all go through DoLogin. DoLogin trims and checks the
 * input, invokes the delegate, hands the outcome to the settings and switches the visible controls
 * through ShowLoggedIn. The remaining properties expose base-class font, padding, color and image
 * members while keeping them out of the designer.
 */
using System.Windows.Forms;
using System.Drawing;
using jh0c;
using IkBD;
using UZOj;
using bW1e;
using Fjug;
using oEd7;
using pAYI;
using oMyP;
using SJo0;
using Hj9d;
using ujYt;
using DIml;
using MptL;
using System.ComponentModel;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using GN24;
using jq7i;
using FsYO;
using jk0c;
using tm08;
using ElvoRio;
using System;
using CXki;
using TOsE;
using og3j;
using Ijls;
using WrYO;
using Image = System.Drawing.Image;
using YjPB;
using vrXP;
using vuA4;
using vKpf;
using glgF;
using FpX6;
using qUBv;
using QekS;
using qy5t;
using git_Settings3;
using vrnS;

namespace Dj3v
{
    public class Bj3F : mjEy.vjEZ
    {
#pragma warning disable IDE0060 

        /// <summary>
        /// Static instance slot; scFi and YcFM are the only members here that read it.
        /// </summary>
        internal static Bj3F icF3;
        /// <summary>
        /// ShowError and SafeOpenUrl both take this value; Setup rejects null, and DoLogin checks
        /// it again because DoLogin is public and can run before Setup.
        /// </summary>
        private zIfU.BFData bfData;
        private ValtaRel.ThemedForm owner;
        /// <summary>
        /// A value of 0 keeps the register button hidden in ShowLoggedIn; SafeOpenUrl receives this
        /// value when the button is clicked.
        /// </summary>
        private ElvoRio.BFPublicEnums.LinkTagID registerLink;
        /// <summary>
        /// vj3r can replace this after Setup; a value of 0 keeps the account button hidden even
        /// after a successful login.
        /// </summary>
        private ElvoRio.BFPublicEnums.LinkTagID myAccountLink;
        /// <summary>
        /// Setup fills txtUsername from PnDx. DoLogin passes the trimmed username to aIZf on
        /// success, and an empty string on every failure or logout path.
        /// </summary>
        private DIml.FIyz usernameSetting;
        private DIml.FIyz passwordSetting;
        /// <summary>
        /// Set only by Setup; DoLogin throws into its own catch block while this is null.
        /// </summary>
        private zn2b doLoginMethod;
        /// <summary>
        /// The constructor puts English fallbacks in these four messages and Setup overwrites all
        /// of them; each one is passed to ShowError on the matching failure branch.
        /// </summary>
        private string textEnterUsername;
        private string textEnterPassword;
        private string textErrorLogin;
        private string textErrorInvalidUsernamePassword;

        /// <summary>
        /// Returns true on a successful login and then supplies the text shown in lblMessage. When
        /// it returns false, DoLogin ignores messageSuccess and shows
        /// textErrorInvalidUsernamePassword instead.
        /// </summary>
        public delegate bool zn2b(ValtaRel.ThemedForm owner, string username, string password, out string messageSuccess);

        /// <summary>
        /// Margin and padding are cleared before InitializeComponent builds the controls. The
        /// default texts are assigned afterwards, because the controls do not exist until
        /// InitializeComponent has run.
        /// </summary>
        public Bj3F()
        {
            FnLg.znLS.zY7Q();

            // Please don't directly rely on these default error messages. Please pass in the real error message that you expect to already be localized
            textEnterUsername = $"Missing Username";
            textEnterPassword = "Missing Password";
            textErrorLogin = "Unknown login error";
            textErrorInvalidUsernamePassword = $"Invalid Username or Password{Environment.NewLine}";

            ClearMarginAndPadding();
            InitializeComponent();

            // These are fallback captions only; Setup replaces every one of them.
            tabPage.Text = "Login";
            ((System.Windows.Forms.Control)btnLogout).Text = $"Logout";
            ((System.Windows.Forms.Control)btnMyAccount).Text = $"Launcher Account";
            ((System.Windows.Forms.Control)btnLogin).Text = $"Login";
            ((System.Windows.Forms.Control)btnRegister).Text = $"Register";
            lblPassword.Text = $"Password";
            lblUsername.Text = $"Username";
        }

        /// <summary>
        /// Each required argument is checked in order and the first missing one throws, so a failed
        /// call can leave some fields already assigned. The link IDs are not checked, since 0 is a
        /// valid value that simply hides a button.
        /// </summary>
        public void Setup(zIfU.BFData bfData,
                        ValtaRel.ThemedForm owner,
                        ElvoRio.BFPublicEnums.LinkTagID linkRegister,
                        ElvoRio.BFPublicEnums.LinkTagID linkMyAccount,
                        DIml.FIyz settingUsername,
                        DIml.FIyz settingPassword,
                        Dj3v.Bj3F.zn2b methodDoLogin,
                        string textbtnLogin,
                        string textbtnLogout,
                        string textbtnMyAccount,
                        string textbtnRegister,
                        string textlblPassword,
                        string textlblUsername,
                        string textEnterUsername,
                        string textEnterPassword,
                        string textErrorLogin,
                        string textErrorInvalidUsernamePassword)
        {
            this.bfData = bfData ?? throw new System.Exception("Missing parameter CqWE");
            this.owner = owner ?? throw new System.Exception("Missing parameter ValtaRel");

            registerLink = linkRegister;
            myAccountLink = linkMyAccount;

            usernameSetting = settingUsername ?? throw new System.Exception("Missing parameter FIyz settingUsername");
            // A setting whose QIZe is 0 is rejected here, so later calls to PnDx and aIZf always
            // act on a setting with a nonzero QIZe.
            if (usernameSetting.QIZe == 0)
            {
                throw new System.Exception("Invalid parameter FIyz settingUsername");
            }
            passwordSetting = settingPassword ?? throw new System.Exception("Missing parameter FIyz settingPassword");
            if (passwordSetting.QIZe == 0)
            {
                throw new System.Exception("Invalid parameter FIyz settingPassword");
            }

            doLoginMethod = methodDoLogin ?? throw new System.Exception("Missing parameter zn2b");

            ((System.Windows.Forms.Control)txtUsername).Text = usernameSetting.PnDx();
            ((System.Windows.Forms.Control)txtPassword).Text = passwordSetting.PnDx();

            // Only the tab caption goes through bZY (with a null second argument); the buttons and
            // labels take their texts unchanged.
            tabPage.Text = qMW.QM4.bZY(textbtnLogin, null);
            ((System.Windows.Forms.Control)btnLogin).Text = textbtnLogin;
            ((System.Windows.Forms.Control)btnLogout).Text = textbtnLogout;
            ((System.Windows.Forms.Control)btnMyAccount).Text = textbtnMyAccount;
            ((System.Windows.Forms.Control)btnRegister).Text = textbtnRegister;
            lblPassword.Text = textlblPassword;
            lblUsername.Text = textlblUsername;

            // The parameters share names with the fields, so "this." is needed to write the fields
            // rather than the parameters.
            this.textEnterUsername = textEnterUsername;
            this.textEnterPassword = textEnterPassword;
            this.textErrorLogin = textErrorLogin;
            this.textErrorInvalidUsernamePassword = textErrorInvalidUsernamePassword;
        }

        /// <summary>
        /// Only the stored link changes here. The account button's visibility is recomputed on the
        /// next ShowLoggedIn, which DoLogin triggers.
        /// </summary>
        public void vj3r(ElvoRio.BFPublicEnums.LinkTagID linkMyAccount)
        {
            myAccountLink = linkMyAccount;
        }

        /// <summary>
        /// The login and logout buttons share one position, and the register and account buttons
        /// share another, so this method shows exactly one control of each pair. The register and
        /// account buttons also require non-empty text and a nonzero link; with registerLink 0,
        /// Register stays hidden even while logged out.
        /// </summary>
        private void ShowLoggedIn(bool loggedIn)
        {
            lblUsername.Visible = !loggedIn;
            lblPassword.Visible = !loggedIn;
            ((System.Windows.Forms.Control)txtUsername).Visible = !loggedIn;
            ((System.Windows.Forms.Control)txtPassword).Visible = !loggedIn;
            ((System.Windows.Forms.Control)btnLogin).Visible = !loggedIn;

            ((System.Windows.Forms.Control)btnRegister).Visible = !loggedIn && ((System.Windows.Forms.Control)btnRegister).Text.Length > 0 && registerLink != 0;

            // lblMessage covers the area of the text boxes (16,24 with size 248x56), so it is only
            // shown while they are hidden.
            lblMessage.Visible = loggedIn;
            ((System.Windows.Forms.Control)btnLogout).Visible = loggedIn;

            ((System.Windows.Forms.Control)btnMyAccount).Visible = loggedIn && ((System.Windows.Forms.Control)btnMyAccount).Text.Length > 0 && myAccountLink != 0;
        }

        /// <summary>
        /// bfData and owner must already be completely initialized with valid data, before you may call this public function.
        /// </summary>
        public bool DoLogin()
        {
            // This stays null unless the delegate runs; it is only read on the success branch.
            string messageSuccess = default;

            try
            {
                // A failure here jumps to the catch block, which skips ShowError when bfData is
                // null.
                if (bfData == null)
                {
                    throw new System.Exception("Missing parameter dataLoadedUsername");
                }
                if (owner == null)
                {
                    throw new System.Exception("Missing parameter owner");
                }
                if (doLoginMethod == null)
                {
                    throw new System.Exception("Missing method methodDoLogin");
                }

                // The panel is put in its logged-out state before anything can fail, so an
                // exception from the delegate never leaves the logged-in controls showing.
                ShowLoggedIn(false);

                ((System.Windows.Forms.Control)btnLogin).Enabled = false;

                // Trim() the username and password, because this is what everyone does anyway
                ((System.Windows.Forms.Control)txtUsername).Text = ((System.Windows.Forms.Control)txtUsername).Text.Trim();
                ((System.Windows.Forms.Control)txtPassword).Text = ((System.Windows.Forms.Control)txtPassword).Text.Trim();

                // Both boxes empty means logout, not an input error, so no message is shown.
                // btnLogout_Click blanks both boxes and then lands here.
                if (((System.Windows.Forms.Control)txtUsername).Text.Length == 0 && ((System.Windows.Forms.Control)txtPassword).Text.Length == 0)
                {
                    // Logged out:
                    usernameSetting?.aIZf("");
                    passwordSetting?.aIZf("");
                    ShowLoggedIn(false);
                    ((System.Windows.Forms.Control)txtUsername).Focus();
                    return false;
                }

                // Checked before the password, so with only the username blank, focus goes to
                // txtUsername; the case where both are blank was already handled above.
                if (((System.Windows.Forms.Control)txtUsername).Text.Length == 0)
                {
                    PISU.TIS2.ShowError(bfData, owner, ElvoRio.BFPublicEnums.BFMessageBlockModeEnum.Block, textEnterUsername, "", ElvoRio.BFPublicEnums.LinkTagID.NULL, ElvoRio.BFPublicEnums.BFMessageFocusModeEnum.DoNothing, null, true, false, null, true);
                    usernameSetting?.aIZf("");
                    passwordSetting?.aIZf("");
                    ShowLoggedIn(false);
                    ((System.Windows.Forms.Control)txtUsername).Focus();
                    return false;
                }

                if (((System.Windows.Forms.Control)txtPassword).Text.Length == 0)
                {
                    PISU.TIS2.ShowError(bfData, owner, ElvoRio.BFPublicEnums.BFMessageBlockModeEnum.Block, textEnterPassword, "", ElvoRio.BFPublicEnums.LinkTagID.NULL, ElvoRio.BFPublicEnums.BFMessageFocusModeEnum.DoNothing, null, true, false, null, true);
                    usernameSetting?.aIZf("");
                    passwordSetting?.aIZf("");
                    ShowLoggedIn(false);
                    ((System.Windows.Forms.Control)txtPassword).Focus();
                    return false;
                }

                // The delegate receives the trimmed texts that are now in the boxes. On false,
                // both settings receive empty strings before the error is shown, and focus goes to
                // the password box so it can be retyped.
                if (!doLoginMethod.Invoke(owner, ((System.Windows.Forms.Control)txtUsername).Text, ((System.Windows.Forms.Control)txtPassword).Text, out messageSuccess))
                {
                    // Login failed:
                    usernameSetting?.aIZf("");
                    passwordSetting?.aIZf("");
                    PISU.TIS2.ShowError(bfData, owner, ElvoRio.BFPublicEnums.BFMessageBlockModeEnum.Block, textErrorInvalidUsernamePassword, "", ElvoRio.BFPublicEnums.LinkTagID.NULL, ElvoRio.BFPublicEnums.BFMessageFocusModeEnum.DoNothing, null, true, false, null, true);
                    ShowLoggedIn(false);
                    ((System.Windows.Forms.Control)txtPassword).Focus();
                    return false;
                }
                else
                {
                    // Login success:
                    // Save the username/password entered on this form
                    usernameSetting?.aIZf(((System.Windows.Forms.Control)txtUsername).Text);
                    passwordSetting?.aIZf(((System.Windows.Forms.Control)txtPassword).Text);
                    ShowLoggedIn(true);
                    // The label text is set after ShowLoggedIn(true); it stays null-safe because
                    // Text accepts a null messageSuccess.
                    lblMessage.Text = messageSuccess;
                    return true;
                }
            }
            catch (System.Exception ex)
            {
                // Logs the exception first, then tells the user; the finally block still
                // re-enables the login button afterwards.
                dITI.wITl.VITc(
                    "",
                    ex,
                    ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,            // Info unless bug then fail silently
                    ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important,
                    true,
                    true,
                    $"!showMessageFloat",
                    $"Failed to login",
                    196
                );

                // ShowError needs bfData, and the missing-bfData check above is one of the ways to
                // reach this catch.
                if (bfData != null)
                {
                    PISU.TIS2.ShowError(bfData, owner, ElvoRio.BFPublicEnums.BFMessageBlockModeEnum.Block, textErrorLogin, "", ElvoRio.BFPublicEnums.LinkTagID.NULL, ElvoRio.BFPublicEnums.BFMessageFocusModeEnum.DoNothing, ex, true, false, null, true);
                }
                
                // Every failure path, thrown or validated, reports false; only the delegate's
                // success returns true.
                return false;
            }
            finally
            {
                ((System.Windows.Forms.Control)btnLogin).Enabled = true;
            }
        }

        private void btnLogin_Click(object sender, System.EventArgs e)
        {
            try
            {
                // DoLogin already catches its own exceptions. This handler covers anything that
                // escapes it, such as a failure in its finally block.
                _ = DoLogin();
            }
            catch (System.Exception ex)
            {
                dITI.wITl.VITc(
                    "",
                    ex,
                    ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,            // Info unless bug then fail silently
                    ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important,
                    true,
                    true,
                    $"gj3X",
                    $"Failed  to login",
                    218
                );
            }
        }

        private void btnMyAccount_Click(object sender, System.EventArgs e)
        {
            // The button is only visible when myAccountLink is nonzero, so a click normally passes
            // a set link.
            uIt5.WIth.SafeOpenUrl(bfData, myAccountLink);
        }

        private void btnLogout_Click(object sender, System.EventArgs e)
        {
            try
            {
                ((System.Windows.Forms.Control)txtUsername).Text = "";
                ((System.Windows.Forms.Control)txtPassword).Text = "";
                // With both boxes blank, DoLogin takes its logout branch: both settings get empty
                // strings, the login controls reappear, and the call returns false.
                _ = DoLogin();
            }
            catch (System.Exception ex)
            {
                dITI.wITl.VITc(
                    "",
                    ex,
                    ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,            // Info unless bug then fail silently
                    ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important,
                    true,
                    true,
                    $"btnLogout_Click",
                    $"Failed  to logout",
                    239
                );
            }
        }

        private void btnRegister_Click(object sender, System.EventArgs e)
        {
            uIt5.WIth.SafeOpenUrl(bfData, registerLink);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                // A key is consumed only when the message code is 256, the key is Enter, and one
                // of the two text boxes has focus; every other combination goes to the base class.
                if (msg.Msg == 256)
                {
                    if (keyData == Keys.Return)
                    {
                        if (((System.Windows.Forms.Control)txtUsername).Focused)
                        {
                            // Returns true whatever the login result, so the Enter key is not
                            // passed on for further handling.
                            DoLogin();
                            return true;
                        }

                        if (((System.Windows.Forms.Control)txtPassword).Focused)
                        {
                            DoLogin();
                            return true;
                        }
                    }
                }

                return base.ProcessCmdKey(ref msg, keyData);
            }
            catch (System.Exception ex)
            {
                dITI.wITl.VITc(
                    "",
                    ex,
                    ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,            // Info unless bug then fail silently
                    ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important,
                    true,
                    true,
                    $"Fm7jq1dinN",
                    $"Fatal error",
                    269
                );

                // Even after an exception, the key still reaches the base class, so keyboard input
                // keeps working.
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }


        protected override void WndProc(ref Message m)
        {
            // When sTN returns true, the message is dropped and the base class never sees it; when
            // it returns false, normal processing runs.
            if (!FT9.xTA.sTN(m, true, false, true))
            {
                base.WndProc(ref m);
                return;
            }
            return;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components may be null, so it is checked before disposing; the base class still
                // disposes in both cases.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Holds disposable designer components; Dispose releases it only when disposing is true.
        /// </summary>
        private IContainer components;
        private Fjug.EjuS tabPage;
        private BFTextBox txtUsername;
        private Nj96 lblUsername;
        private ujYt.djYV btnLogin;
        private ujYt.djYV btnMyAccount;
        private Nj96 lblPassword;
        private ujYt.djYV btnLogout;
        private ujYt.djYV btnRegister;
        private BFTextBox txtPassword;
        private Nj96 lblMessage;

        /// <summary>
        /// Builds a 384x96 layout in which btnLogin and btnLogout share (272,24) and btnRegister
        /// and btnMyAccount share (272,56). Logout, account and lblMessage start hidden so the
        /// initial view is the logged-out one.
        /// </summary>
        private void InitializeComponent()
        {
            tabPage = new Fjug.EjuS();
            txtUsername = new BFTextBox();
            lblUsername = new Nj96();
            btnLogin = new ujYt.djYV();
            lblPassword = new Nj96();
            btnLogout = new ujYt.djYV();
            btnRegister = new ujYt.djYV();
            txtPassword = new BFTextBox();
            lblMessage = new Nj96();
            btnMyAccount = new ujYt.djYV();
            tabPage.SuspendLayout();
            SuspendLayout();
            // 
            // tabPage
            // 
            tabPage.Controls.Add(txtUsername);
            tabPage.Controls.Add(lblUsername);
            tabPage.Controls.Add(btnLogin);
            tabPage.Controls.Add(lblPassword);
            tabPage.Controls.Add(btnLogout);
            tabPage.Controls.Add(btnRegister);
            tabPage.Controls.Add(txtPassword);
            tabPage.Controls.Add(lblMessage);
            tabPage.Controls.Add(btnMyAccount);
            tabPage.Location = new System.Drawing.Point(0, 0);
            tabPage.Name = "EjiS";
            tabPage.Size = new System.Drawing.Size(384, 96);
            tabPage.TabIndex = 0;
            tabPage.TabStop = false;
            tabPage.Text = "Login";
            // 
            // txtUsername
            // 
            txtUsername.BFDontUseNiceFont = false;
            txtUsername.BFMonitorScale = null;
            txtUsername.BFTimerChangeEvents = null;
            txtUsername.BFUseMonospacedFont = false;
            ((System.Windows.Forms.Control)txtUsername).Location = new System.Drawing.Point(104, 24);
            ((System.Windows.Forms.Control)txtUsername).Name = "Gjig";
            ((System.Windows.Forms.Control)txtUsername).Size = new System.Drawing.Size(160, 24);
            ((System.Windows.Forms.Control)txtUsername).TabIndex = 2;
            // 
            // lblUsername
            // 
            lblUsername.BFDontUseNiceFont = false;
            lblUsername.BFMonitorScale = null;
            lblUsername.BFTimerChangeEvents = null;
            lblUsername.BFUseMonospacedFont = false;
            lblUsername.Location = new System.Drawing.Point(8, 24);
            lblUsername.Name = "KjiF";
            lblUsername.Size = new System.Drawing.Size(96, 24);
            lblUsername.TabIndex = 1;
            lblUsername.Text = "Username";
            lblUsername.uj9v = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnLogin
            // 
            btnLogin.BFDontUseNiceFont = false;
            btnLogin.BFMonitorScale = null;
            btnLogin.BFTimerChangeEvents = null;
            btnLogin.BFUseMonospacedFont = false;
            ((System.Windows.Forms.Control)btnLogin).Location = new System.Drawing.Point(272, 24);
            ((System.Windows.Forms.Control)btnLogin).Name = "hjiv";
            ((System.Windows.Forms.Control)btnLogin).Size = new System.Drawing.Size(96, 24);
            ((System.Windows.Forms.Control)btnLogin).TabIndex = 10;
            ((System.Windows.Forms.Control)btnLogin).Text = "Login";
            ((System.Windows.Forms.Control)btnLogin).Click += new System.EventHandler(btnLogin_Click);
            // 
            // lblPassword
            // 
            lblPassword.BFDontUseNiceFont = false;
            lblPassword.BFMonitorScale = null;
            lblPassword.BFTimerChangeEvents = null;
            lblPassword.BFUseMonospacedFont = false;
            lblPassword.Location = new System.Drawing.Point(8, 56);
            lblPassword.Name = "GjiH";
            lblPassword.Size = new System.Drawing.Size(96, 24);
            lblPassword.TabIndex = 3;
            lblPassword.Text = "ꌋ熱Password";
            lblPassword.uj9v = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnLogout
            // 
            btnLogout.BFDontUseNiceFont = false;
            btnLogout.BFMonitorScale = null;
            btnLogout.BFTimerChangeEvents = null;
            btnLogout.BFUseMonospacedFont = false;
            ((System.Windows.Forms.Control)btnLogout).Location = new System.Drawing.Point(272, 24);
            ((System.Windows.Forms.Control)btnLogout).Name = "xjiQ";
            ((System.Windows.Forms.Control)btnLogout).Size = new System.Drawing.Size(96, 24);
            ((System.Windows.Forms.Control)btnLogout).TabIndex = 21;
            ((System.Windows.Forms.Control)btnLogout).Text = "Logout";
            ((System.Windows.Forms.Control)btnLogout).Visible = false;
            ((System.Windows.Forms.Control)btnLogout).Click += new System.EventHandler(btnLogout_Click);
            // 
            // btnRegister
            // 
            btnRegister.BFDontUseNiceFont = false;
            btnRegister.BFMonitorScale = null;
            btnRegister.BFTimerChangeEvents = null;
            btnRegister.BFUseMonospacedFont = false;
            ((System.Windows.Forms.Control)btnRegister).Location = new System.Drawing.Point(272, 56);
            ((System.Windows.Forms.Control)btnRegister).Name = "RjiL";
            ((System.Windows.Forms.Control)btnRegister).Size = new System.Drawing.Size(96, 24);
            ((System.Windows.Forms.Control)btnRegister).TabIndex = 11;
            ((System.Windows.Forms.Control)btnRegister).Text = "Register";
            ((System.Windows.Forms.Control)btnRegister).Click += new System.EventHandler(btnRegister_Click);
            // 
            // txtPassword
            // 
            txtPassword.BFDontUseNiceFont = false;
            txtPassword.BFMonitorScale = null;
            txtPassword.BFTimerChangeEvents = null;
            txtPassword.BFUseMonospacedFont = false;
            ((System.Windows.Forms.Control)txtPassword).Location = new System.Drawing.Point(104, 56);
            ((System.Windows.Forms.Control)txtPassword).Name = "Qji4";
            txtPassword.PasswordChar = '*';
            ((System.Windows.Forms.Control)txtPassword).Size = new System.Drawing.Size(160, 24);
            ((System.Windows.Forms.Control)txtPassword).TabIndex = 4;
            // 
            // lblMessage
            // 
            lblMessage.BFDontUseNiceFont = false;
            lblMessage.BFMonitorScale = null;
            lblMessage.BFTimerChangeEvents = null;
            lblMessage.BFUseMonospacedFont = false;
            lblMessage.Location = new System.Drawing.Point(16, 24);
            lblMessage.Name = "KjiW";
            lblMessage.Size = new System.Drawing.Size(248, 56);
            lblMessage.TabIndex = 20;
            lblMessage.Visible = false;
            // 
            // btnMyAccount
            // 
            btnMyAccount.BFDontUseNiceFont = false;
            btnMyAccount.BFMonitorScale = null;
            btnMyAccount.BFTimerChangeEvents = null;
            btnMyAccount.BFUseMonospacedFont = false;
            ((System.Windows.Forms.Control)btnMyAccount).Location = new System.Drawing.Point(272, 56);
            ((System.Windows.Forms.Control)btnMyAccount).Name = "wjir";
            ((System.Windows.Forms.Control)btnMyAccount).Size = new System.Drawing.Size(96, 24);
            ((System.Windows.Forms.Control)btnMyAccount).TabIndex = 22;
            ((System.Windows.Forms.Control)btnMyAccount).Text = "Launcher Account";
            ((System.Windows.Forms.Control)btnMyAccount).Visible = false;
            ((System.Windows.Forms.Control)btnMyAccount).Click += new System.EventHandler(btnMyAccount_Click);
            // 
            // amj7
            // 
            Controls.Add(tabPage);
            Name = "amj7";
            Size = new System.Drawing.Size(384, 96);
            tabPage.ResumeLayout(false);
            ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Clears the same two base members that the Cj3B and gj3h setters write.
        /// </summary>
        private void ClearMarginAndPadding()
        {
            Bjnc = System.Windows.Forms.Padding.Empty;
            SjnT = System.Windows.Forms.Padding.Empty;
        }

        /// <summary>
        /// The attributes hide this read-only wrapper from the editor, the property grid, data
        /// binding and designer serialization.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public System.Drawing.Font Tj3D
        {
            get => VjEG;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public System.Drawing.Font gj30
        {
            // Write-only: assigning a value forwards it to SjEb, and there is no getter.
            set => SjEb = value;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        [System.ComponentModel.DefaultValue(false)]
        public System.Boolean Hj39
        {
            // The DefaultValue of false is a designer hint only; reading the property returns
            // ejnl.
            get => ejnl;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public System.Windows.Forms.Padding Rj3N
        {
            get => cjnj;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public System.Windows.Forms.Padding Cj3B
        {
            get => cjnj;
            set => Bjnc = value;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public System.Windows.Forms.Padding Mj3O
        {
            get => Fjn6;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public System.Windows.Forms.Padding gj3h
        {
            get => Fjn6;
            set => SjnT = value;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public System.Drawing.Color Uj33
        {
            get => sjnU;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public System.Drawing.Color Oj3M
        {
            get => Ajng;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public System.Drawing.Color qj3m
        {
            // Writes both the base override and ljnh, then calls Invalidate so the new color is
            // repainted at once.
            get => sjnU;
            set
            {
                base.BackColorOVERRIDE = value;
                ljnh = value;
                Invalidate();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        new public System.Drawing.Color BackColorOVERRIDE
        {
            // Same writes as qj3m but without Invalidate, so the change appears only on the next
            // repaint.
            get => sjnU;
            set
            {
                base.BackColorOVERRIDE = value;
                ljnh = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public System.Drawing.Color yj3e
        {
            // Writes both the base override and Rjn5, then calls Invalidate to repaint with the
            // new color.
            get => Ajng;
            set
            {
                base.ForeColorOVERRIDE = value;
                Rjn5 = value;
                Invalidate();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        new public System.Drawing.Color ForeColorOVERRIDE
        {
            // Same writes as yj3e but without Invalidate, so the new color shows at the next
            // repaint.
            get => Ajng;
            set
            {
                base.ForeColorOVERRIDE = value;
                Rjn5 = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public System.Drawing.Image Kj3t
        {
            get => fjnW;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public System.Windows.Forms.ImageLayout ij3x
        {
            get => NjnD;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public System.Drawing.Image gj3P
        {
            // Reading returns fjnW while writing goes to gjnA.
            get => fjnW;
            set => gjnA = value;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public System.Windows.Forms.ImageLayout pjil
        {
            // Reading returns NjnD while writing goes to ujnN.
            get => NjnD;
            set => ujnN = value;
        }

        /// <summary>
        /// Returns true while icF3 is null, in which case YcFM returns null.
        /// </summary>
        internal static bool scFi()
        {
            return icF3 == null;
        }

        internal static Bj3F YcFM()
        {
            return icF3;
        }
    }
}
