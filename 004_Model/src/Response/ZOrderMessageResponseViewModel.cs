/*
 * A message about orders shown to a user: the device, who published it, the title and body, when
 * it was published and whether it has been read.
 */
using System;

namespace Model.Response
{
    public class ZOrderMessageResponseViewModel
    {
        public int Id { get; set; }
        public string Device { get; set; }

        public string PublicUser { get; set; }
        public string Title { get; set; }

        public string Context { get; set; }

        public DateTime PublicTime { get; set; }

        public bool IsRead { get; set; }
    }
}
