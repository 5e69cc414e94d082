/*
 * Named by the using line of SocketUserResponseViewModel; no type of it is used.
 */
namespace Model.Socket
{
}
