/*
 * Named by the using lines of some response and request models; no type of it is used.
 */
namespace Model.EntityBase
{
}
