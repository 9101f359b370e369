using System;
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// Turns what the Java account service reports into C# values.
    /// </summary>
    public static class LGAndroidAccountUtil
    {
        /// <summary>
        /// Reads the Java user through its getters; a null Java user gives null.
        /// </summary>
        public static LGUser ParseAndroidObj(AndroidJavaObject user)
        {
            if (user == null)
            {
                return null;
            }

            return new LGUser()
            {
                UserID = user.Call<string>("getUserId"), Token = user.Call<string>("getToken"),
                NickName = user.Call<string>("getNickName"), IsVisitor = user.Call<bool>("isVisitor")
            };
        }

        /// <summary>
        /// A code the enum does not know gives Unknown.
        /// </summary>
        public static LGLoginMode ParseLoginMode(int apiLoginType)
        {
            return Enum.IsDefined(typeof(LGLoginMode), apiLoginType) ? (LGLoginMode) apiLoginType : LGLoginMode.Unknown;
        }
    }
}
