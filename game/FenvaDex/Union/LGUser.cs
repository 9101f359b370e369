namespace FenvaDex.Union
{
    /// <summary>
    /// The user the SDK reports after a login or an account change.
    /// </summary>
    public class LGUser
    {
        public string UserID { get; set; }
        public string Token { get; set; }
        public string NickName { get; set; }
        public bool IsVisitor { get; set; }

        public override string ToString()
        {
            return "LGUser(" + UserID + ", " + NickName + (IsVisitor ? ", visitor)" : ")");
        }
    }

    /// <summary>
    /// The SDK's login-type codes: which login call the result belongs to.
    /// </summary>
    public enum LGLoginMode
    {
        Unknown = 0,
        NormalLogin = 1,
        SwitchAccount = 2,
        VisitorBindAccount = 3
    }
}
