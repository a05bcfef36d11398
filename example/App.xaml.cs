using System.Windows;

namespace IXVEVO.Example
{
    public partial class App : Application
    {
    }
}
