using System.Collections.Generic;
using ElvoRio;
using InH5;
using BnLs;
using DirectNShell.Registry;
using ValtaRel;
using zIfU;

namespace won
{
public partial class GoE
{
/// <summary>
/// The support form: the title as the caption, the description on the warning label, the subject
/// and message filled in, and the name and e-mail that the last send saved to the current user's
/// registry read back. A given attachment is listed at once (no size check, as for generated
/// files). The request goes to the support address under the program's own web base, which points
/// at this machine.
/// </summary>
GoE(BFData bfData,ThemedForm owner,string title,string subject,string message,string description,
bool generalSubmissionMode,byte[]attachmentData,string attachmentFilename,bool needTopMost):base(bfData,owner,needTopMost)
{
this.generalSubmissionMode=generalSubmissionMode;
this.attachments=new List<ArchiveFiles.ByteArrayFile>();
this.submitUrl=BFWebConstants.Website_SupportRequest;
this.firstActivation=true;
InitializeComponent();
Text=title??"";
lblWarning.Text=description??"";
txtName.Text=DirectNShellRegistryTools.ReadValueString(BFPublicEnums.BFRegistryHiveEnum.CurrentUser,DirectNShellRegistryTools.zI77(),AnHh.KnQX(
1647785640<<5^372253211^inLf.pn4Q.UnWX),false);
txtEmail.Text=DirectNShellRegistryTools.ReadValueString(BFPublicEnums.BFRegistryHiveEnum.CurrentUser,DirectNShellRegistryTools.zI77(),AnHh.KnQX(
282449369^969163852^inLf.pn4Q.jn4w),false);
txtSubject.Text=subject??"";
txtMessage.Text=message??"";
AddAttachmentIfHasData(attachmentData,attachmentFilename,false);
UpdateAttachmentsList();
instance=this;
FormClosed+=(sender,e)=>instance=null;
}
}
}
