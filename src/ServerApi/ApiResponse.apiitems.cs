using ElvoRio;

namespace ServerApi
{
    public partial class ApiResponse
    {
        /// <summary>The user the reply was made for (the service item calls' name for User).</summary>
        public BFAPIUser mcd => User;
    }
}

namespace ServerApi
{
    public partial class ApiResponse
    {
        /// <summary>The message the reply came with (the tag picker's name for ResponseMessage).</summary>
        public string tcj => ResponseMessage;
    }
}
