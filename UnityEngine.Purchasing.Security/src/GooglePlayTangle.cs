namespace UnityEngine.Purchasing.Security {
    public class GooglePlayTangle
    {
        public GooglePlayTangle()
        {
        }

        public static byte[] Data() {
        	if (!IsPopulated) {
        		return null;
        	}
            return Obfuscator.DeObfuscate(data, order, key);
        }

        /// <summary>
        /// Decoded once during static initialization, so a malformed string would make the first
        /// use of the class throw.
        /// </summary>
        private static byte[] data = System.Convert.FromBase64String("ctuqfCTCUfij7fWXK/GWRq2ngD4nTM4Gp+SKXsfyCA5mPqdNMdVLSH8X/lAEov94gc6KxxX3Y/6p0THy/KTckbOG9474lPsE7WS8M84fC6NiIj9g+Gp58OlPcOiV2i2zqaSp6aS4ISqvpSRNk+PKxSISG+trCIdyUfbj4wgyrugv9mKSVWuf445v2VH/Tc7t/8LJxuVJh0k4ws7OzsrPzH6JXzdgtsm/vJ6raxUrwY+N9CNzrh8nH7AXi2Wvqqk+8y5kfaSOkrt2/b7T8g9KADcE4r4HxfGTWjHXhE3OwM//Tc7FzU3Ozs8tgq1UEg2f/sKphfpeG30gmCjt0+PZy1yXnRPQyjBSph1FC8d7DMLIyFwHKNXhSiLAvmxKAlRuVM3Mzs/O");
        private static int[] order = new int[] { 7,12,13,10,11,8,13,7,13,9,10,12,12,13,14 };
        private static int key = 207;

        public static readonly bool IsPopulated = true;
    }
}
