/*
 * Shapes for media tied to devices. The two device QR-code shapes
 * hold the same picture id, address, name, device IMEI, memo and fan count, and the list form adds
 * Expect.
 */
using System;
using ProtoBuf;

namespace Model.Response
{
    public class DeviceQrCodeResponseViewModel
    {
        public string PicId { get; set; }

        public string PicUrl { get; set; }

        public string PicName { get; set; }

        public string Imei { get; set; }
        public string DeviceMemo { get; set; }
        public int Fans { get; set; }
    }
    public class DeviceQrCodeListResponseViewModel
    {
        public string PicId { get; set; }

        public string PicUrl { get; set; }

        public string PicName { get; set; }

        public string Imei { get; set; }
        public string DeviceMemo { get; set; }
        public int Fans { get; set; }
        public int Expect { get; set; }
    }
}
