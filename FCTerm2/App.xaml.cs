using System.Windows;

namespace FCTerm2
{
    public partial class App : Application
    {
    }
}
