/*
 * Parses a URL and cookie arguments, adds each cookie to one CookieContainerA for that URL, prints
 * the result of InternetSetCookie for each, then lists the cookies the container returns for the
 * URL.
 */
using System;
using System.Net;
using CydeRel;

class Program
{
    static int Main(string[] args)
    {
        // At least a URL and one cookie are needed, otherwise exit code 1.
        if (args.Length < 2)
        {
            Console.Error.WriteLine("usage: Example URL COOKIE...   (COOKIE: name=value or name=value;domain)");
            return 1;
        }
        Uri uri = new Uri(args[0]);
        CookieContainerA container = new CookieContainerA();
        for (int i = 1; i < args.Length; i++)
        {
            string[] parts = args[i].Split(';');
            // Splits at the first '=' only, so "a=b=c" gives name "a" and value "b=c".
            string[] pair = parts[0].Split(new[] { '=' }, 2);
            Cookie cookie = new Cookie(pair[0], pair[1], "/");
            // The text after the first ';' sets the domain, as in "sid=42;.example.com"; later
            // segments are ignored.
            if (parts.Length > 1)
                cookie.Domain = parts[1];
            container.AddCookie(uri, cookie);
            Console.WriteLine(CookieContainerA.InternetSetCookie(args[0], pair[0], pair[1]));
        }
        foreach (Cookie cookie in container.GetCookie(uri))
            Console.WriteLine(cookie.Name + "=" + cookie.Value + " " + cookie.Domain);
        return 0;
    }
}
