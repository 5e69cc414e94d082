/*
 * Named by the using lines of NoDisturbModule and QuickMsgModule; no type of them is used.
 */
namespace CustomClient.Model.Request.UserAccount
{
}

namespace CustomClient.Model.Response.UserAccount
{
}
