/*
 * Named by the using line of NoDisturbModule; no type of it is used.
 */
namespace Model.Request.UserAccount
{
}
