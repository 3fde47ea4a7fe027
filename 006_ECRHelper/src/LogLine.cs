namespace ECR.Helper
{
    /// <summary>
    /// Log line formats: {0} is the method name, {1} its class, {2} a message.
    /// </summary>
    public static class LogLine
    {
        public static string Method = "Starting - {0} Class {1}";
        public static string Exception = "Error in {0} Class {1}: {2}";
        public static string ParmPrompt = "Reading parameter prompts - {0} Class {1}";
    }
}
