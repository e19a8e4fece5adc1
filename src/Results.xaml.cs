/*
 * Code-behind for a user control whose constructor only calls InitializeComponent, which builds
 * the control's elements from its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Windows.Threading;
using StarSystemSimulator.Integrators;

namespace StarSystemSimulator
{
    /// <summary>
    /// Interaction logic for Results.xaml
    /// </summary>
    public sealed partial class Results : UserControl
    {
        public Results()
        {
            InitializeComponent();
        }
    }
}
