/*
 * Batch wrapper holding several NotificationMessage objects; the list stays null until assigned.
 */
using System.Collections.Generic;

namespace MireRio.DataContracts
{
    public class NotificationMessageRefresh
    {
        public NotificationMessageRefresh()
        {
        }

        public List<NotificationMessage> NotificationMessages { get; set; }
    }
}
