/*
 * Read-only pair of a count and a list of user names, fixed at construction.
 */
using System.Collections.Generic;

namespace Model.Response
{
   public class SocketUserResponseViewModel
    {

        public SocketUserResponseViewModel(int count, List<string> userNames)
        {
            this.Count = count;
            // A null list becomes an empty one, so UserNames is never null.
            UserNames = userNames == null ? new List<string>() : userNames;
        }


        public int Count { get; }

        public List<string> UserNames { get; }



    }
}
