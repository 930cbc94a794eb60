/*
 * Presents a modal support-request dialog that collects a name, email, subject and message,
 * gathers attachments, and posts them as form values to a submit URL. Two static entry points
 * build the form, show it modally and dispose it. Support mode adds debug HTML and two logs on
 * send; general-submission mode does not. The attachment list is shared by the add, clear and send
 * handlers, and each change refreshes the attachment label and the clear button. On OK, the fields
 * are validated in a fixed order before anything is written or sent. The dialog closes with OK
 * only when the upload result is zero.
 */
using ElvoRio;
using bIcc;
using BnLs;
using CIbV;
using Melvorix;
using dITI;
using ValtaRel;
using ehG;
using EjdW;
using gIb8;
using GpV;
using Hj9d;
using hIgO;
using ijx;
using InH5;
using jSu;
using LXn;
using Microsoft.Win32;
using MImc;
using o5T;
using oEd7;
using DirectNShell.Registry;
using oIRR;
using GarneNix.Forms;
using pE6K;
using pj23;
using BFDataFileHandlers;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using uIt5;
using ujYt;
using uN7;
using VInJ;
using Wma;
using xISJ;
using YTs;
using zI7Z;
using zIfU;
using GarneNix.Booleans;
namespace won
{
public partial class GoE:opq,wIn7
{
/// <summary>
/// Upper bound in bytes for user-picked attachments, 5 × 1024 × 1024. A 6,000,000-byte file exceeds
/// it and is refused.
/// </summary>
const int maxSize=5242880;
/// <summary>
/// When set, the next Activated event moves focus once and clears the flag, so later re-activations
/// leave focus where the user put it.
/// </summary>
bool firstActivation;
/// <summary>
/// True in general-submission mode, in which case btnOk_Click skips the debug HTML and log
/// attachments.
/// </summary>
readonly bool generalSubmissionMode;
/// <summary>
/// Name-plus-bytes entries to be zipped into the request. The add, clear and send handlers all
/// change this list.
/// </summary>
readonly List<ArchiveFiles.ByteArrayFile> attachments;
/// <summary>
/// Target of the POST in btnOk_Click.
/// </summary>
readonly string submitUrl;
IContainer components;
djYV btnOk;
djYV btnCancel;
Nj96 lblName;
internal BFTextBox txtName;
Nj96 lblEmail;
internal BFTextBox txtEmail;
Nj96 lblMessage;
internal xE6B txtMessage;
Nj96 lblWarning;
Ujd4 btnHelp;
Nj96 lblSubject;
internal BFTextBox txtSubject;
djYV btnAttachmentsAdd;
Nj96 lblAttachments;
djYV btnAttachmentsClear;
pj25 chkAttachSettings;
/// <summary>
/// Read by IsInstanceNull and GetInstance at the end of the class.
/// </summary>
internal static GoE instance;
/// <summary>
/// Opens the dialog in support mode, taking its title and warning text from localized strings and
/// passing false for general-submission mode. Any exception, including one from construction, goes
/// to wITl.VITc instead of reaching the caller.
/// </summary>
public static void ShowSupportRequest_SupportMode(BFData bfData,ThemedForm owner,string 
subject,string message,byte[]attachmentData,string attachmentFilename,bool needTopMost)
{
try
{
using(GoE form=new GoE(bfData,owner,bfData.bIs1().OIdD(Vj8.Key.
BFFormSupportRequest_Strings_Title),subject,message,bfData.bIs1().OIdD(Vj8.Key.
BFFormSupportRequest_Controls_lblWarning),false,attachmentData,
attachmentFilename,needTopMost))
{
// The form is shown with an owner only when ThemedForm.CkZ accepts it; otherwise it is shown
// unowned.
if(ThemedForm.CkZ(owner))
{
form.ShowDialog(owner);
}
else
{
form.ShowDialog();
}
}
}
catch(Exception ex)
{
wITl.VITc("",ex);
}
}
/// <summary>
/// Opens the dialog with a caller-supplied title and description and general-submission mode set,
/// so no debug HTML or logs are added on send. It follows the same owner rule and exception
/// handling as the support-mode entry point.
/// </summary>
public static void ShowSupportRequest_GeneralSubmissionMode(BFData bfData,ThemedForm owner,
string title,string subject,string message,string description,byte[]attachmentData,
string attachmentFilename,bool needTopMost)
{
try
{
using(GoE form=new GoE(bfData,owner,title,subject,message,description,true,
attachmentData,attachmentFilename,needTopMost))
{
if(ThemedForm.CkZ(owner))form.ShowDialog(owner);
else
{
form.ShowDialog();
}
}
}
catch(Exception ex)
{
wITl.VITc("",ex);
}
}
void Form_Load(object sender,EventArgs e)
{}
void BFFormSupportRequest_Activated(object sender,EventArgs e)
{
try
{
if(firstActivation)
{
firstActivation=false;
// Focuses the first empty field in tab order: name, then email, then subject. When all three are
// filled, focus goes to the message box.
if(txtName.Text.Length==0)
{
txtName.Focus();
}
else
{
if(txtEmail.Text.Length==0)
{
txtEmail.Focus();
}
else
{
if(txtSubject.Text.Length==0)
{
txtSubject.Focus();
}
else
{
txtMessage.Focus();
}
}
}
}
}
catch(Exception ex)
{
wITl.VITc("",ex);
}
}
/// <summary>
/// btnCancel is also the form's CancelButton with DialogResult Cancel, so Escape ends the dialog
/// the same way.
/// </summary>
void btnCancel_Click(object sender,EventArgs e)
{
try
{
DialogResult=DialogResult.Cancel;
Close();
}
catch(Exception ex)
{
wITl.VITc("",ex);
}
}
/// <summary>
/// Validates the fields in order and stops at the first failure, showing a blocking message and
/// focusing that field. The registry is written and the request sent only after every check passes.
/// Any exception below lands in the outer catch, which leaves the dialog open.
/// </summary>
void btnOk_Click(object sender,EventArgs e)
{
try
{
// The cleaned name is written back to the box before the checks run, so the length checks measure
// the cleaned text.
txtName.Text=BSW.RemoveHtmlTHROWS(txtName.Text,true,false,false);
if(txtName.Text.Length==0)
{
PISU.TIS2.vISN(vpT,btnHelp.LinkOnlineHelp,this,BFPublicEnums.BFMessageBlockModeEnum.Block,vpT.
bIs1().OIdD(Vj8.Key.BFFormSupportRequest_Strings_EnterName),BFPublicEnums.BFMessageFocusModeEnum.DoNothing);
txtName.Focus();
}
else
{
// The box allows 190 characters through MaxLength, but this check rejects a length of 190 too, so
// the longest accepted name is 189 characters.
if(txtName.Text.Length>=190)
{
PISU.TIS2.vISN(vpT,btnHelp.LinkOnlineHelp,this,BFPublicEnums.BFMessageBlockModeEnum.Block,vpT.
bIs1().OIdD(Vj8.Key.BFFormSupportRequest_Strings_TooLongName),BFPublicEnums.BFMessageFocusModeEnum.DoNothing);
txtName.Focus();
}
else
{
// The email is lowercased after cleaning, so mixed-case input is stored and sent in lowercase.
txtEmail.Text=BSW.RemoveHtmlTHROWS(txtEmail.Text,true,false,false).ToLowerInvariant();
if(!HanderTools.HanderBase.CheckEmailAddress(txtEmail.Text))
{
PISU.TIS2.vISN(vpT,btnHelp.LinkOnlineHelp,this,BFPublicEnums.BFMessageBlockModeEnum.Block,vpT.
bIs1().OIdD(Vj8.Key.BFFormSupportRequest_Strings_EnterEmailAddress),BFPublicEnums.BFMessageFocusModeEnum.DoNothing);
txtEmail.Focus();
}
else
{
if(txtEmail.Text.Length>=190)
{
PISU.TIS2.vISN(vpT,btnHelp.LinkOnlineHelp,this,BFPublicEnums.BFMessageBlockModeEnum.Block,vpT.
bIs1().OIdD(Vj8.Key.BFFormSupportRequest_Strings_TooLongEmailAddress),BFPublicEnums.BFMessageFocusModeEnum.DoNothing);
txtEmail.Focus();
}
else
{
txtSubject.Text=BSW.RemoveHtmlTHROWS(txtSubject.Text,true,false,false);
if(txtSubject.Text.Length==0)
{
PISU.TIS2.vISN(vpT,btnHelp.LinkOnlineHelp,this,BFPublicEnums.BFMessageBlockModeEnum.Block,vpT.
bIs1().OIdD(Vj8.Key.BFFormSupportRequest_Strings_EnterSubject),BFPublicEnums.BFMessageFocusModeEnum.DoNothing);
txtSubject.Focus();
}
else
{
// The message counts as empty when it holds only whitespace.
if(txtMessage.Text.Trim().Length==0)
{
PISU.TIS2.vISN(vpT,btnHelp.LinkOnlineHelp,this,BFPublicEnums.BFMessageBlockModeEnum.Block,vpT.
bIs1().OIdD(Vj8.Key.BFFormSupportRequest_Strings_EnterMessage),BFPublicEnums.BFMessageFocusModeEnum.DoNothing);
txtMessage.Focus();
}
else
{
// The body sent is vpT.SIBf(), a newline, the Windows name from hIR9, a blank line, and then the
// transformed and trimmed message text.
string message=WIth.uItt(txtMessage.Text).Trim();
message=vpT.SIBf()+Environment.NewLine+hIR9.GetWindowsNameNice(true)
+Environment.NewLine+Environment.NewLine+message;
// Name and email are saved under the current user's key from zI77() before sending, so they
// persist even if the upload fails.
DirectNShellRegistryTools.WriteValue(BFPublicEnums.BFRegistryHiveEnum.CurrentUser,DirectNShellRegistryTools.zI77(),AnHh.KnQX(
1647785640<<5^372253211^inLf.pn4Q.UnWX),txtName.Text,RegistryValueKind.String);
DirectNShellRegistryTools.WriteValue(BFPublicEnums.BFRegistryHiveEnum.CurrentUser,DirectNShellRegistryTools.zI77(),AnHh.KnQX(
282449369^969163852^inLf.pn4Q.jn4w),txtEmail.Text,RegistryValueKind.String);
wITl.VITc(AnHh.KnQX(-1436410827^-220700893^inLf.pn4Q.XnLw));
// Six form fields are always posted. The zipped attachments are added as a seventh only when the
// list is non-empty.
NameValueCollection postValues=new NameValueCollection();
postValues.Add(AnHh.KnQX(-1382551077^-1667881844^inLf.pn4Q.TnW9),vpT.uIsc());
postValues.Add(AnHh.KnQX(-1231605120^-1474836965^inLf.pn4Q.xnW0),txtName.Text);
postValues.Add(AnHh.KnQX(-1387356864^-1050207677^inLf.pn4Q.Pn4q),txtEmail.Text);
postValues.Add(AnHh.KnQX(-696440947>>6^-1478249422^inLf.pn4Q.XnLw),txtSubject.Text);
postValues.Add(AnHh.KnQX(1126882936^1060865868^1801297913^inLf.pn4Q.fn4x),message);
postValues.Add(AnHh.KnQX(-962612217^-1276893915^inLf.pn4Q.cn4i),ehG.zho.Ghz(vpT.wIf7()));
// In support mode only, adds the debug HTML and two logs, one for each logging level (false, then
// true). These calls skip the size limit.
if(!generalSubmissionMode)
{
string text;
string html;
vpT.WIsO().GetDebugInfoHtml(iImn.aImY,out text,out html);
AddAttachmentIfHasData(Encoding.UTF8.GetBytes(html),AnHh.KnQX(-680101930<<1^-2136230706^
inLf.pn4Q.bn42),false);
AddAttachmentLog(AnHh.KnQX(1781784353^1547490745^inLf.pn4Q.znWL),false);
AddAttachmentLog(AnHh.KnQX(-1491047622^-373469866^inLf.pn4Q.Qn4F),true);
}
// A failed registry export is caught here and passed to wITl.VITc, so the request still goes out
// without it. An empty export adds nothing.
if(chkAttachSettings.Checked)
{
try
{
string value=new RegistryExporter(BFPublicEnums.BFRegistryHiveEnum.CurrentUser,DirectNShellRegistryTools.zI77()).kI7a;
if(value.Length>0)
{
AddAttachmentIfHasData(Encoding.UTF8.GetBytes(value),AnHh.KnQX(-848854757^-740002288^
inLf.pn4Q.xnW0),false);
}
}
catch(Exception ex)
{
wITl.VITc(AnHh.KnQX(-1387356864^-181372526^inLf.pn4Q.An4B)+ExceptionHelper.Es9(ex,false,true,true,0),
null,BFPublicEnums.BFLogModeEnum.Fail);
}
}
// Every queued attachment goes into one zip that is sent as Base64 text. A failed or null zip
// throws, which aborts the send through the outer catch.
if(attachments.Count>0)
{
byte[]attachmentArchive;
if(!EIbq.CreateZipArchive(attachments,out attachmentArchive)||attachmentArchive==null)
{
throw new Exception(AnHh.KnQX(-1093591618^-1152285345^inLf.pn4Q.LnL5));
}
postValues.Add(AnHh.KnQX(181262066>>3^187833568^inLf.pn4Q.RnLG),Convert.ToBase64String(
attachmentArchive,Base64FormattingOptions.None));
}
// A zero lEmF result counts as success: the success message is shown, DialogResult is set to OK
// and the form closes. Any other result leaves the dialog open with its fields and attachments
// intact.
if(BFFormDownload.DoFileDownload(vpT,this,vpT.AIBU(),true,submitUrl,AnHh.KnQX(-1364189781^-1255632961^
948476162^inLf.pn4Q.Pn46),IsWindowTopMost,Encoding.UTF8,vpT.ProductID,
BFPublicEnums.BFHTTPMethodEnum.POSTValues,null,null,postValues,null,0u,false,null,false).lEmF==0)
{
wITl.VITc(AnHh.KnQX(1249952090^596030500^inLf.pn4Q.lnWs));
PISU.TIS2.YISF(vpT,this,BFPublicEnums.BFMessageBlockModeEnum.Block,BFPublicEnums.BFMessageModeEnum.Info,
vpT.bIs1().OIdD(Vj8.Key.BFFormSupportRequest_Strings_SendSuccess),"",BFPublicEnums.LinkTagID.NULL,
BFPublicEnums.BFMessageFocusModeEnum.DoNothing,null,true,false,null,true);
DialogResult=DialogResult.OK;
Close();
}
}
}
}
}
}
}
}
catch(Exception ex)
{
// Reached for any failure above, including a zip failure. The dialog stays open so the user can
// send again.
wITl.VITc("",ex);
PISU.TIS2.vISN(vpT,btnHelp.LinkOnlineHelp,this,BFPublicEnums.BFMessageBlockModeEnum.Block,vpT.bIs1().tIdi()+
AnHh.KnQX(1982361036^654127661^inLf.pn4Q.UnWX)+ExceptionHelper.Es9(ex,true,true,true,0),
BFPublicEnums.BFMessageFocusModeEnum.DoNothing);
}
}
/// <summary>
/// Reads the log whose path BFDataLogging.wITy returns for the chosen level and queues it under the
/// given name without the size check. Errors are shown here and not rethrown, so btnOk_Click
/// carries on sending.
/// </summary>
void AddAttachmentLog(string filename,bool machineLevelLogging)
{
try
{
string fullFilename=BFDataLogging.wITy(vpT,true,machineLevelLogging);
wITl.VITc(AnHh.KnQX(724685064<<1^1717362916^inLf.pn4Q.Un4d)+fullFilename);
// The file is read only when lIcn.sIcU returns true for the path.
if(lIcn.sIcU(fullFilename,false))
{
AddAttachmentIfHasData(File.ReadAllBytes(fullFilename),filename,false);
}
}
catch(Exception ex)
{
wITl.VITc(AnHh.KnQX(213156674^1933199656^inLf.pn4Q.UnLk)+BoolExtensions.
eKQ(machineLevelLogging),ex);
PISU.TIS2.vISN(vpT,btnHelp.LinkOnlineHelp,this,BFPublicEnums.BFMessageBlockModeEnum.Block,vpT.bIs1().tIdi()+
AnHh.KnQX(213156674^469342229^inLf.pn4Q.fn4x)+ExceptionHelper.Es9(ex,true,true,true,0),
BFPublicEnums.BFMessageFocusModeEnum.DoNothing);
}
}
/// <summary>
/// Null or zero-length data is ignored silently. The size cap applies only when
/// checkAttachmentMaxSize is true, and in this class only btnAttachmentsAdd_Click passes true.
/// Errors are shown and swallowed here, so callers never receive them.
/// </summary>
void AddAttachmentIfHasData(byte[]attachmentData,string attachmentFilename,bool 
checkAttachmentMaxSize)
{
try
{
if(attachmentData!=null&&attachmentData.Length!=0)
{
if(checkAttachmentMaxSize)
{
if(attachmentData.Length>maxSize)
{
throw new Exception(AnHh.KnQX(-1176472409^-1027428586^inLf.pn4Q.rnWv)+tme.ukO(maxSize,
xXE.hEil.KiB,null)+AnHh.KnQX(-1064210425^-409041469^inLf.pn4Q.bnLO));
}
}
wITl.VITc(AnHh.KnQX(1163787770<<6^561766778^inLf.pn4Q.KnWT)+attachmentFilename+AnHh.KnQX(
2072922194^890464320^inLf.pn4Q.Qn4F)+t5X.e52(attachmentData.Length,null));
// Names are not checked for duplicates, so adding the same file twice gives two entries.
attachments.Add(new ArchiveFiles.ByteArrayFile(attachmentFilename,attachmentData));
UpdateAttachmentsList();
}
}
catch(Exception ex)
{
wITl.VITc("",ex);
PISU.TIS2.vISN(vpT,btnHelp.LinkOnlineHelp,this,BFPublicEnums.BFMessageBlockModeEnum.Block,vpT.bIs1().tIdi()+
AnHh.KnQX(-246794088^-1076579266^inLf.pn4Q.Qn4F)+ExceptionHelper.Es9(ex,true,true,true,0),
BFPublicEnums.BFMessageFocusModeEnum.DoNothing);
}
}
/// <summary>
/// Rebuilds the label from scratch by joining each attachment's nIbG with a separator, and puts the
/// attachment count into the clear button's text. For example, two entries give a two-name label
/// and a count of 2. The clear button is hidden when the list is empty.
/// </summary>
void UpdateAttachmentsList()
{
try
{
string files="";
foreach(ArchiveFiles.ByteArrayFile attachment in attachments)
{
if(files.Length>0)
{
files+=AnHh.KnQX(855390465^1773978750^inLf.pn4Q.Yn4z);
}
files+=attachment.nIbG;
}
lblAttachments.Text=files;
btnAttachmentsClear.Text=vpT.bIs1().OIdD(Vj8.Key.BFFormSupportRequest_Controls_btnAttachmentsClear)+
AnHh.KnQX(-1409282273^-753028858^inLf.pn4Q.xn4y)+t5X.e52(attachments.Count,null)+AnHh.KnQX(
unchecked(1362685118- -2099087053)^-2076401823^inLf.pn4Q.An4g);
btnAttachmentsClear.Visible=attachments.Count>0;
}
catch(Exception ex)
{
wITl.VITc("",ex);
}
}
/// <summary>
/// Checks the file length with lIcn.YIcQ before reading, so a file over maxSize is refused without
/// being loaded. AddAttachmentIfHasData then checks the bytes it reads against the same limit.
/// </summary>
void btnAttachmentsAdd_Click(object sender,EventArgs e)
{
try
{
string filename;
// Nothing happens when ENO.DNi returns false or gives a null name.
if(ENO.DNi(this,out filename)&&filename!=null)
{
if(lIcn.YIcQ(filename)>maxSize)
{
throw new Exception(AnHh.KnQX(~1698837438^-509944246^inLf.pn4Q.WnLy)+tme.ukO(maxSize,
xXE.hEil.KiB,null)+AnHh.KnQX(-1903482288^-251223618^inLf.pn4Q.UnLk));
}
AddAttachmentIfHasData(File.ReadAllBytes(filename),lIcn.GetFileName(filename,""),
true);
}
}
catch(Exception ex)
{
wITl.VITc("",ex);
PISU.TIS2.vISN(vpT,btnHelp.LinkOnlineHelp,this,BFPublicEnums.BFMessageBlockModeEnum.Block,vpT.bIs1().tIdi()+
AnHh.KnQX(-910786162^-2100567519^inLf.pn4Q.Bn4X)+ExceptionHelper.Es9(ex,true,true,true,0),
BFPublicEnums.BFMessageFocusModeEnum.DoNothing);
}
}
/// <summary>
/// After the user confirms through MIS7.Show, removes every entry in the list, then refreshes the
/// label and hides the clear button.
/// </summary>
void btnAttachmentsClear_Click(object sender,EventArgs e)
{
try
{
if(MIS7.Show(vpT,this,BFPublicEnums.LinkTagID.NULL,vpT.bIs1().OIdD(Vj8.Key.
BFFormSupportRequest_Strings_PromptClearAttachments),BFPublicEnums.BFMessageFocusModeEnum.DoNothing,null,
BFPublicEnums.BFMessageModeEnum.Question))
{
attachments.Clear();
UpdateAttachmentsList();
}
}
catch(Exception ex)
{
wITl.VITc("",ex);
PISU.TIS2.vISN(vpT,btnHelp.LinkOnlineHelp,this,BFPublicEnums.BFMessageBlockModeEnum.Block,vpT.bIs1().tIdi()+
AnHh.KnQX(2039977383^933884735^inLf.pn4Q.TnWW)+ExceptionHelper.Es9(ex,true,true,true,0),
BFPublicEnums.BFMessageFocusModeEnum.DoNothing);
}
}
/// <summary>
/// Adds nothing of its own and returns whatever the base form returns.
/// </summary>
public override BFPublicEnums.OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(fIgK
monitorScale)
{
return base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);}
/// <summary>
/// Disposes the designer container only on explicit disposal, then lets the base class release the
/// rest.
/// </summary>
protected override void Dispose(bool disposing)
{
if(disposing&&components!=null)
components.Dispose();
base.Dispose(disposing);}
#region Windows Form Designer generated code
/// <summary>
/// Required method for Designer support - do not modify
/// the contents of this method with the code editor.
/// </summary>
void InitializeComponent()
{
ComponentResourceManager resources=new ComponentResourceManager(typeof(GoE));
btnOk=new djYV();
btnCancel=new djYV();
lblName=new Nj96();
txtName=new BFTextBox();
lblEmail=new Nj96();
txtEmail=new BFTextBox();
lblMessage=new Nj96();
txtMessage=new xE6B();
lblWarning=new Nj96();
btnHelp=new Ujd4();
lblSubject=new Nj96();
txtSubject=new BFTextBox();
btnAttachmentsAdd=new djYV();
lblAttachments=new Nj96();
btnAttachmentsClear=new djYV();
chkAttachSettings=new pj25();
SuspendLayout();
btnOk.Location=new Point(424,376);
btnOk.Name=AnHh.KnQX(unchecked(-(-1381925561))^259564619^inLf.pn4Q.Vn44);
btnOk.Size=new Size(80,24);
btnOk.TabIndex=103;
btnOk.Text=AnHh.KnQX(-1213342038^-1039902369^inLf.pn4Q.RnLJ);
btnOk.Click+=new EventHandler(btnOk_Click);
btnCancel.DialogResult=DialogResult.Cancel;
btnCancel.Location=new Point(512,376);
btnCancel.Name=AnHh.KnQX(-1031070423^-1087073128^inLf.pn4Q.Wn4G);
btnCancel.Size=new Size(80,24);
btnCancel.TabIndex=104;
btnCancel.Text=AnHh.KnQX(unchecked(1386257124- -533833881)^765146076^inLf.pn4Q.FnLq);
btnCancel.Click+=new EventHandler(btnCancel_Click);
lblName.Location=new Point(8,8);
lblName.Name=AnHh.KnQX(725043382<<2^-1396263182^inLf.pn4Q.VnWS);
lblName.Size=new Size(288,24);
lblName.TabIndex=0;
lblName.Text=AnHh.KnQX(~-830590478^827935059^inLf.pn4Q.FnWl);
lblName.uj9v=System.Drawing.ContentAlignment.MiddleLeft;
txtName.Location=new Point(8,32);
txtName.MaxLength=190;
txtName.Name=AnHh.KnQX(-1038437996^-2005673958^inLf.pn4Q.An4g);
txtName.Size=new Size(288,24);
txtName.TabIndex=1;
lblEmail.Location=new Point(304,8);
lblEmail.Name=AnHh.KnQX(693565282^356291316^inLf.pn4Q.SnW4);
lblEmail.Size=new Size(288,24);
lblEmail.TabIndex=2;
lblEmail.Text=AnHh.KnQX(-683474306^-1589141714^inLf.pn4Q.KnWT);
lblEmail.uj9v=System.Drawing.ContentAlignment.MiddleLeft;
txtEmail.Location=new Point(304,32);
txtEmail.MaxLength=190;
txtEmail.Name=AnHh.KnQX(-645596526^-1539619181^inLf.pn4Q.Wn4G);
txtEmail.Size=new Size(288,24);
txtEmail.TabIndex=3;
lblMessage.Location=new Point(8,120);
lblMessage.Name=AnHh.KnQX(855390465^1646971080^inLf.pn4Q.UnWX);
lblMessage.Size=new Size(584,24);
lblMessage.TabIndex=6;
lblMessage.Text=AnHh.KnQX(~2087252623^-149995124^inLf.pn4Q.tnLM);
lblMessage.uj9v=System.Drawing.ContentAlignment.MiddleLeft;
txtMessage.Location=new Point(8,144);
txtMessage.Name=AnHh.KnQX(2047571219^1455591894^inLf.pn4Q.knWf);
txtMessage.Size=new Size(584,120);
txtMessage.TabIndex=7;
lblWarning.Location=new Point(8,264);
lblWarning.Name=AnHh.KnQX(-1213342038^-2020434214^inLf.pn4Q.Un4d);
lblWarning.Size=new Size(584,48);
lblWarning.TabIndex=6;
lblWarning.Text=AnHh.KnQX(27544828^1501798251^inLf.pn4Q.Xn4b);
lblWarning.Kj9S=BFPublicEnums.BFLabelSizeModeEnum.WrapTextToMultipleLines_DontScaleOrResizeLabel;
btnHelp.Location=new Point(8,376);
btnHelp.Name=AnHh.KnQX(~1698837438^-283883348^inLf.pn4Q.RnLJ);
btnHelp.Size=new Size(80,24);
btnHelp.TabIndex=100;
btnHelp.Text=AnHh.KnQX(unchecked(-(-59060572))^1543235534^inLf.pn4Q.An4B);
lblSubject.Location=new Point(8,64);
lblSubject.Name=AnHh.KnQX(1835433888^-896263182^-2065537798^inLf.pn4Q.Pn46);
lblSubject.Size=new Size(584,24);
lblSubject.TabIndex=4;
lblSubject.Text=AnHh.KnQX(263086578^650115303^inLf.pn4Q.jn4w);
lblSubject.uj9v=System.Drawing.ContentAlignment.MiddleLeft;
txtSubject.Location=new Point(8,88);
txtSubject.MaxLength=190;
txtSubject.Name=AnHh.KnQX(unchecked(-(1231780666))^-1730947692^inLf.pn4Q.bn42);
txtSubject.Size=new Size(584,24);
txtSubject.TabIndex=5;
btnAttachmentsAdd.Location=new Point(96,376);
btnAttachmentsAdd.Name=AnHh.KnQX(921100232^534737720^inLf.pn4Q.Tn48);
btnAttachmentsAdd.Size=new Size(128,23);
btnAttachmentsAdd.TabIndex=101;
btnAttachmentsAdd.Text=AnHh.KnQX(unchecked(-1902551000+1715495205)^-107904665^inLf.pn4Q.Nn4J);
btnAttachmentsAdd.Click+=new EventHandler(btnAttachmentsAdd_Click);
lblAttachments.Location=new Point(8,312);
lblAttachments.Name=AnHh.KnQX(-539085880^-1527174063^inLf.pn4Q.WnLy);
lblAttachments.Size=new Size(584,28);
lblAttachments.TabIndex=104;
btnAttachmentsClear.Location=new Point(232,376);
btnAttachmentsClear.Name=AnHh.KnQX(-1064210425^-1619510336^inLf.pn4Q.FnLq);
btnAttachmentsClear.Size=new Size(184,23);
btnAttachmentsClear.TabIndex=102;
btnAttachmentsClear.Text=AnHh.KnQX(921100232^332639797^inLf.pn4Q.YnLz);
btnAttachmentsClear.Click+=new EventHandler(btnAttachmentsClear_Click);
chkAttachSettings.Location=new Point(8,344);
chkAttachSettings.Name=AnHh.KnQX(-1160861851<<1^60636231^inLf.pn4Q.Rn47);
chkAttachSettings.Size=new Size(584,24);
chkAttachSettings.TabIndex=105;
chkAttachSettings.Text=AnHh.KnQX(1835433888^-896263182^-1959031007^inLf.pn4Q.knWf);
AcceptButton=btnOk;
CancelButton=btnCancel;
ClientSize=new Size(601,409);
Controls.Add(chkAttachSettings);
Controls.Add(btnAttachmentsClear);
Controls.Add(lblAttachments);
Controls.Add(btnAttachmentsAdd);
Controls.Add(lblSubject);
Controls.Add(txtSubject);
Controls.Add(btnHelp);
Controls.Add(lblWarning);
Controls.Add(lblMessage);
Controls.Add(txtMessage);
Controls.Add(lblEmail);
Controls.Add(txtEmail);
Controls.Add(lblName);
Controls.Add(txtName);
Controls.Add(btnOk);
Controls.Add(btnCancel);
KeyPreview=true;
Location=new Point(0,0);
MinimizeBox=false;
Name=AnHh.KnQX(-1187095866^-1905870432^inLf.pn4Q.InWD);
Text=AnHh.KnQX(2039977383^1196023744^inLf.pn4Q.Sn4H);
Activated+=new EventHandler(BFFormSupportRequest_Activated);
Load+=new EventHandler(Form_Load);
ResumeLayout(false);
}
#endregion
/// <summary>
/// Both read the static instance field, and neither creates a form. IsInstanceNull lets callers
/// test the field before calling GetInstance.
/// </summary>
internal static bool IsInstanceNull(){return instance==null;}
internal static GoE GetInstance(){return instance;}
}
}
