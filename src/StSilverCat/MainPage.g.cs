// What the Silverlight build generates from MainPage.xaml.

namespace StSilverCat
{
    public partial class MainPage : System.Windows.Controls.UserControl
    {
        internal System.Windows.Controls.Grid LayoutRoot;
        internal System.Windows.Controls.Button button0;
        internal System.Windows.Controls.Button button1;
        internal System.Windows.Controls.Button button2;
        internal System.Windows.Controls.Button button3;
        internal System.Windows.Controls.Button button4;
        internal System.Windows.Controls.ListBox animalListBox;
        internal System.Windows.Controls.TextBox textBox1;

        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/StSilverCat;component/MainPage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.button0 = ((System.Windows.Controls.Button)(this.FindName("button0")));
            this.button1 = ((System.Windows.Controls.Button)(this.FindName("button1")));
            this.button2 = ((System.Windows.Controls.Button)(this.FindName("button2")));
            this.button3 = ((System.Windows.Controls.Button)(this.FindName("button3")));
            this.button4 = ((System.Windows.Controls.Button)(this.FindName("button4")));
            this.animalListBox = ((System.Windows.Controls.ListBox)(this.FindName("animalListBox")));
            this.textBox1 = ((System.Windows.Controls.TextBox)(this.FindName("textBox1")));
        }
    }
}
