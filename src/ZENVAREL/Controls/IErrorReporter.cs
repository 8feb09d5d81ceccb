/*
 * One-method contract for passing an error message string to its implementer.
 */
namespace ZENVAREL.Controls
{
    public interface IErrorReporter
    {
        void ShowError(string strMessage);
    }
}
