/*
 * Checks the main window as the program starts it: trial title, fixed border, toolbar placement,
 * broker registration, English menus, and one empty canvas as wide as the visible panel. Find,
 * used by other test classes too, looks up a control by name anywhere below a root.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Xunit;

namespace pelveRio.Tests
{
	public class StartTests
	{
		[Fact]
		public void MainWindowStartsAsTheTrialWithAnEmptyNewCanvas()
		{
			UI.Run(delegate
			{
				mainForm form = UI.NewForm();
				Assert.Equal("SpeechEgg " + oggResourceManager.GetString("TrialCapture"), form.Text);
				Assert.Equal(FormBorderStyle.Fixed3D, form.FormBorderStyle);
				Assert.True(form.mainToolStripContainer.BottomToolStripPanel.Contains(form.figureToolStrip));
				Assert.Same(form, oggBroker.mainForm);
				Assert.Equal("&File", form.MainMenuStrip.Items[0].Text);

				oggChildPanel canvas = (oggChildPanel)Find<Panel>(form, "mainPanel").Controls[0];
				Assert.Equal(0, canvas.FigureCount);
				Assert.Equal(Find<Panel>(form, "mainPanel").Width - 1, canvas.Width);   // the visible area
				Assert.Equal("New", Find<ToolStrip>(form, "fileTabToolStrip").Items[3].Text);
				Assert.Equal(12, Find<ListView>(form, "figureListView").Items.Count);
				Assert.Equal("RoundBoxBalloon", Find<ListView>(form, "figureListView").Items[0].Text);
				form.Dispose();
			});
		}

		internal static T Find<T>(Control root, string name) where T : Control
		{
			// With searchAll true the search descends through nested controls; indexing [0] throws
			// when no control has the name.
			return (T)root.Controls.Find(name, true)[0];
		}
	}
}
