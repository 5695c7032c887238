/*
 * Collects string keys for configuration settings. Each constant holds exactly its own name as
 * text, so a field name and the key it stands for never differ.
 */
namespace ZenveNo
{
    public static class ConfigConsts
    {
        public static readonly string PRODUCT_TITLE = "PRODUCT_TITLE";
        public static readonly string WORK_DIR = "WORK_DIR";
        public static readonly string LOCALE = "LOCALE";
        public static readonly string DEFAULT_LOCALE = "DEFAULT_LOCALE";
        public static readonly string RUN_WITH_BITS = "RUN_WITH_BITS";
        public static readonly string DOWNLOAD_METHOD = "DOWNLOAD_METHOD";
        public static readonly string SECONDARY_DOWNLOAD_METHOD = "SECONDARY_DOWNLOAD_METHOD";
    }
}
