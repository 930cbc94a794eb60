using System;
using System.Windows.Forms;

namespace WEYJ
{
    /// <summary>
    /// A query box, one of the framework's text boxes. jE6N is the query typed in it, parsed for
    /// matching, or null while the box is empty. TextChanged tells the owner to filter again.
    /// </summary>
    public partial class UEY7 : oEd7.BFTextBox
    {
        private sIkz.UIkb query;

        public sIkz.UIkb jE6N
        {
            get
            {
                string text = Text.Trim();
                if (text.Length == 0)
                    return null;
                // The query is parsed once per text; the form's own app object gives it its
                // language.
                if (query == null || query.dI1v() != text)
                {
                    zIfU.BFData localization = (FindForm() as ValtaRel.ThemedForm)?.vpT;
                    if (localization == null)
                        return null;
                    query = new sIkz.UIkb(localization, text, false, false, sIkz.UIkb.JnEF.PlainText);
                }
                return query;
            }
        }
    }
}
