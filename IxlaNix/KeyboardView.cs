/*
 * A StackLayout subclass that adds nothing and only provides a distinct type.
 */
using Xamarin.Forms;

namespace IxlaNix
{
    public class KeyboardView : StackLayout
    {
        public KeyboardView()
        {
        }
    }
}
