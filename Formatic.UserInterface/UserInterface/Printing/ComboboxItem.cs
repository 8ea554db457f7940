using System.Windows.Forms;

namespace Formatic.UserInterface.UserInterface.Printing
{
    public class ComboboxItem
    {

        public string Text { get; set; }
        /// <summary>
        /// Value is never displayed; it carries the data behind the chosen entry.
        /// </summary>
        public object Value { get; set; }

        //Defination to overide to string that are shown in comboBox
        public override string ToString()
        {
            return Text;
        }

    }
}
