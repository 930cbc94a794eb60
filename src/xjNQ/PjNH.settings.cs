using System;

namespace xjNQ
{
    public partial class PjNH
    {
        private string linkUrl = "";

        /// <summary>The web address a click on the label opens; empty for none.</summary>
        public string jjf6
        {
            set => linkUrl = value ?? "";
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (linkUrl.Length > 0)
            {
                uIt5.WIth.SafeOpenUrlString(zIfU.BFData.TIsX, linkUrl);
            }
        }
    }
}
