using System.Threading;
using System.Windows.Forms;
using SyncDesk.Forms;
using Xunit;
using static SyncDesk.Tests.TestEnvironment;

namespace SyncDesk.Tests
{
    /// <summary>
    /// The screens of the main window, with their pictures and the PowerPacks shapes.
    /// </summary>
    public class FormTests
    {
        [Fact]
        public void TheScreensOpenWithTheirPictures()
        {
            Reset();
            App.RegisterComputer("A", "", true);

            // The main window ends the program when it closes, so it is only built.
            Assert.NotNull(new FormMain().Icon);
            foreach (Form form in new Form[] { new FormComputers(), new FormTasks(), new FormHelp(), new FormAboutUs() })
            {
                form.Show();
                Application.DoEvents();
                Assert.NotNull(form.BackgroundImage);
                form.Close();
            }
        }

        /// <summary>
        /// The start and every confirmation compare the caption that ShowBox gives back.
        /// </summary>
        [Theory]
        [InlineData(FormCustomMessageBox.Msgbutton.YesNo, "No")]
        [InlineData(FormCustomMessageBox.Msgbutton.ABORTRETRY, "Retry")]
        public void TheMessageBoxGivesTheCaptionOfTheButtonPressed(FormCustomMessageBox.Msgbutton buttons, string pressed)
        {
            string answer = null;
            Thread thread = new Thread(() => answer = FormCustomMessageBox.ShowBox("Continue?", " Question", FormCustomMessageBox.MsgImage.Question, buttons));
            thread.Start();

            Assert.Equal("Continue?", AnswerMessageBox(pressed));
            thread.Join();
            Assert.Equal(pressed, answer);
        }
    }
}
