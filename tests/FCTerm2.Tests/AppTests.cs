/*
 * Checks that the StartupUri in App.xaml names a page compiled into the program's resources, so
 * startup can find its window.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Resources;
using System.Xml.Linq;
using Xunit;

public class AppTests
{
    [Fact]
    public void StartupUriFindsItsPageInTheProgram()
    {
        var app = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../FCTerm2/App.xaml"));
        var startup = (string)app.Root.Attribute("StartupUri");
        // WPF は相対の StartupUri をアプリケーションのルートから解決する
        var root = new Uri("http://application/");
        // A StartupUri of MainWindow.xaml becomes mainwindow.baml, the lower-case key form the
        // page has in g.resources.
        var baml = Path.ChangeExtension(new Uri(root, startup).AbsolutePath.TrimStart('/'), ".baml").ToLowerInvariant();

        var program = typeof(FCTerm2.PointItem).Assembly;
        using (var reader = new ResourceReader(program.GetManifestResourceStream("FCTerm2.g.resources")))
            Assert.Contains(baml, reader.Cast<DictionaryEntry>().Select(e => (string)e.Key));
    }
}
