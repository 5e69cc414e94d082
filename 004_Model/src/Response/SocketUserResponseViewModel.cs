/*
 * A snapshot of connected users: a count and a list of user names, both set only through the
 * constructor and exposed through get-only properties.
 */
using Model.Socket;
using System.Collections.Generic;

namespace Model.Response
{
    public class SocketUserResponseViewModel
    {
        public SocketUserResponseViewModel(int count, List<string> userNames)
        {
            this.Count = count;
            // A null list becomes empty. A non-null list is stored by reference, so later changes
            // to the caller's list show up here. Count is taken as given and need not equal
            // UserNames.Count.
            this.UserNames = userNames != null ? userNames : new List<string>();
        }

        public int Count { get; }

        public List<string> UserNames { get; }
    }
}
