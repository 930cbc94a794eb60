using System;
using Xunit;

namespace GarneNix.Tests.Controls
{
    // The app's text box (oEd7.BFTextBox): BFTextWithoutTextChanged sets the text past the handler
    // added through BFTextChanged and then puts that handler back.
    public class TextBoxTests
    {
        [Fact]
        public void RemovedTextChangedHandler_IsNotPutBack_BySettingTextWithoutTheEvent()
        {
            using (var box = new oEd7.BFTextBox())
            {
                int calls = 0;
                EventHandler handler = (sender, e) => calls++;
                box.BFTextChanged += handler;
                box.BFTextChanged -= handler;

                box.BFTextWithoutTextChanged = "a";
                box.Text = "b";

                Assert.Equal(0, calls);
            }
        }
    }
}
