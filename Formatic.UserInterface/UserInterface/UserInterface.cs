/*
 * Declares one delegate type that maps an error-message string to a string.
 */
using System.Windows.Forms;

namespace Formatic.UserInterface.UserInterface
{
    public delegate string InputBoxValidation(string errorMessage);
}
