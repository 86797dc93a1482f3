namespace UnityEngine.Purchasing.Security {
    public class AppleTangle
    {
        public AppleTangle()
        {
        }

        public static byte[] Data() {
        	if (!IsPopulated) {
        		return null;
        	}
            return Obfuscator.DeObfuscate(data, order, key);
        }

        /// <summary>
        /// Convert.FromBase64String throws FormatException on malformed text, which would surface
        /// as a TypeInitializationException on the first use of this class.
        /// </summary>
        private static byte[] data = System.Convert.FromBase64String("RVlQFWdaWkEVdnQFKyI4BQMFAQczNmAoOzEjMSEe5VxyoUM8y8FeuPVWBkLCDzIZY97vOhQ7749GLHqASnSdrczk/1OpEV4k5ZaO0S4f9ipBXVpHXEFMBCMFITM2YDE2Jjh0Rbc0NTM8H7N9s8JWUTA0BbTHBR8zOqgIxh58HS/9y/uAjDvsaynj/ghHVFZBXFZQFUZBVEFQWFBbQUYbBVdZUBVGQVRbUVRHURVBUEdYRhVUgA+YwTo7Nac+hBQjG0HgCTjuVyM9HjM0MDAyNzQjK11BQUVGDxoaQoQFbdlvMQe5XYa6KOtQRspSa1CJMTMmN2BmBCYFJDM2YDE/Jj90RUVBXFNcVlRBUBVXTBVUW0wVRVRHQSqwtrAurAhyAsecrnW7GeGEpSftODM8H7N9s8I4NDQwMDU2tzQ0NWkqpO4rcmXeMNhrTLEY3gOXYnlg2VxTXFZUQVxaWxV0QEFdWkdcQUwEZ1BZXFRbVlAVWlsVQV1cRhVWUEeLwUau2+dROv5MegHtlwvMTcpe/bpGtFXzLm48GqeHzXF9xVUNqyDARVlQFXZQR0FcU1xWVEFcWlsVdEADrHkYTYLYua7pxkKux0PnQgV69L4svOvMflnAMp4XBTfdLQvNZTzmW1EVVlpbUVxBXFpbRhVaUxVARlCd6UsXAP8Q4Ow6417hlxEWJMKUmRVUW1EVVlBHQVxTXFZUQVxaWxVF/CxHwGg74EpqrscQNo9gunhoOMRMFVRGRkBYUEYVVFZWUEVBVFtWUFlQFXxbVhsEEwURMzZgMT4mKHRFCBNSFb8GX8I4t/rr3pYazGZfblEFJDM2YDE/Jj90RUVZUBV8W1YbBBV2dAW3NBcFODM8H7N9s8I4NDQ0gi6IpncRJx/yOiiDeKlrVv1+tSIwNTa3NDo1Bbc0Pze3NDQ10aScPBHX3uSCReo6cNQS/8RYTdjSgCIiUQAWIH4gbCiGocLDqav6ZY/0bWWelkSncmZg9JoadIbNztZF+NOWeTLZSAy2vmYV5g3xhIqvej9eyh7JMwU6MzZgKCY0NMoxMAU2NDTKBSi1IR7lXHKhQzzLwV64G3WTwnJ4ShVaUxVBXVAVQV1QWxVURUVZXFZUGRVWUEdBXFNcVlRBUBVFWllcVkxwSyp5XmWjdLzxQVc+JbZ0sga/tHztQ6oGIVCUQqH8GDc2NDU0lrc0PWsFtzQkMzZgKBUxtzQ9Bbc0MQVPBbc0QwU7MzZgKDo0NMoxMTY3NAAHBAEFBgNvIjgGAAUHBQwHBAEFBgNvBVcEPgU8MzZgMTMmN2BmBCYfs32zwjg0NDAwNQVXBD4FPDM2YOwDSvSyYOySrIwHd87t4ESrS5RnEwURMzZgMT4mKHRFRVlQFXZQR0FCQhtURUVZUBtWWlgaVEVFWVBWVKCrTzmRcr5u4SMCBv7xOnj7IVzkbJIwPEkidWMkK0Hmgr4WDnKW4FojBSEzNmAxNiY4dEVFWVAVZ1paQVK6PYEVwv6ZGRVaRYMKNAW5gnb6G3WTwnJ4Sj1rBSozNmAoFjEtBSMaBbT2Mz0eMzQwMDI3NwW0gy+0hgW3MY4FtzaWlTY3NDc3NDcFODM8ZZ+/4O/RyeU8MgKFQEAU");
        private static int[] order = new int[] { 6,30,57,17,5,34,22,46,42,23,35,26,57,39,49,47,47,26,38,50,55,34,48,47,43,54,45,50,40,45,56,47,39,59,49,53,55,43,51,45,45,41,44,54,50,59,59,59,50,56,58,53,55,53,55,57,56,59,59,59,60 };
        private static int key = 53;

        public static readonly bool IsPopulated = true;
    }
}
