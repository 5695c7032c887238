/*
 * Path parts for session data; joined, they give "//SessionData/CURRENT_FORM".
 */
namespace ZenveNo
{
    public static class SessionDataConsts
    {
        public static readonly string ROOT = "//SessionData/";
        public static readonly string CURRENT_FORM = "CURRENT_FORM";
    }
}
