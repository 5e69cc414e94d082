/*
 * The common base of the request models. No caller reads or sets a member through it.
 */
namespace Model.Request
{
    public class RequestViewModelBase
    {
    }
}
