/*
 * Creates and checks 16-digit keys in four dash-separated groups. genkey joins two 8-digit numbers
 * and raises the second until its remainder modulo getHit+300 is 81. verify reads groups three and
 * four back as that number and repeats the test. Both methods replace the email argument with the
 * same fixed string, so they share one divisor.
 */
using System;
using System.Text;
using System.Threading;
namespace CDKEYVerifier
{
    /// <summary>
    /// 注册码校验类
    /// </summary>
    public class CDKEYVerifier
    {
        /// <summary>
        /// 校验验证码
        /// </summary>
        /// <param name="email">email:注册似用户的邮箱</param>
        /// <param name="passCode">passCode:验证码</param>
        public static bool verify(string email, string passCode)
        {
            email = "KEY_SALT_PLACEHOLDER";
            string[] strs = passCode.Split('-');

            // Groups three and four hold the eight digits of mac from genkey.
            string mac = strs[2] + strs[3];
            int md5num = Convert.ToInt32(mac); 
            int hit = getHit(email.ToString());           

            return md5num % (hit + 300) == 81;
        }
        private static int getHit(String email)
        {
            int c = 0;
            for (int i = 0; i < email.Length; i++)
            {
                // Adds each character's code to the total.
                c += email[i];
            }
            return c;
        }
        /// <summary>
        /// 生成验证码
        /// </summary>
        /// <param name="email">email:注册似用户的邮箱</param>
        public static string genkey(string email)
        {
            email = "KEY_SALT_PLACEHOLDER";

            Guid guid =Guid.NewGuid();
            int guidnum = guid.ToString()[0];
            // The seed mixes the clock with the character code of the GUID's first character.
            Random r = new Random((int)(DateTime.Now.Ticks % 100000) +
                    DateTime.Now.Millisecond + guidnum);
            int rand = r.Next() % 100000000;
            if (rand.ToString().Length < 8)
            {
                // Raises short values to eight digits, e.g. 123 becomes 10000123.
                rand += 10000000;
            }
            int mac = r.Next() % 100000000;
            if (mac.ToString().Length < 8)
            {
                mac += 10000000;
            }
            int hit = getHit(email) + 300;
            // hit consecutive values cover every remainder modulo hit, so mac reaches remainder 81
            // inside this loop.
            for (int i = 0; i < hit; i++)
            {
                mac += 1;
                if (mac % hit == 81)
                {
                    // Adding an int to a string concatenates them, giving rand's digits followed
                    // by mac's.
                    return outputString(rand + mac.ToString());
                }
            }

            Thread.Sleep(920);
            return null;
        }
        public static string outputString(string code)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < 16; i++)
            {
                // A dash goes before characters 4, 8 and 12, giving xxxx-xxxx-xxxx-xxxx.
                if (i % 4 == 0 && i != 0)
                {
                    sb.Append("-");
                }
                sb.Append(code[i]);
            }
            return sb.ToString();
        }
    }
}
