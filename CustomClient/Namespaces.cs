/*
 * Namespaces that the modules import but take no type from.
 */
namespace CustomClient.View
{
}

namespace CustomClient.DataSource
{
}

namespace Unity.Ext
{
}

namespace CustomClient.Model.Request.UserAccount
{
}

namespace CustomClient.Model.Response.UserAccount
{
}

namespace Model.Request.UserAccount
{
}
