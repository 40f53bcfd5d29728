using Xunit;

public class MainFormTests
{
    [Fact]
    public void MainFormStartsAndShowsTheHexView()
    {
        using (MainForm form = new MainForm())
        {
            form.Show();
            Ui.Pump();
            Assert.True(form.Visible);
            Assert.True(Ui.Get<HexViewer>(form, "configStore").Visible);
            form.Close();
        }
    }
}
