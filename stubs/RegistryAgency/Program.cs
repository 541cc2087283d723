/*
 * Stand-in for the Bulgarian commercial register (the Registry Agency portal), which this machine
 * cannot reach. It answers GET /CR/api/Deeds/{EIK} on http://127.0.0.1:PORT/ (PORT is the first
 * argument) from companies.csv beside the program (EIK;Name;Address, address lines split by '|'),
 * in the JSON shape the Excel import's F11/F12 look-ups read:
 * sections[0].subDeeds[0].groups[0].fields[4].htmlData holds the address. Unknown EIK: 404.
 * Point the program at it with appSettings key RegistryAgencyUrl = http://127.0.0.1:PORT
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

static class Program
{
    static int Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
        var companies = new Dictionary<string, string[]>();
        foreach (string line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "companies.csv"), Encoding.UTF8).Skip(1))
        {
            string[] p = line.Split(';');
            if (p.Length >= 3) companies[p[0].Trim()] = p;
        }

        var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        Console.WriteLine($"RegistryAgency stand-in listening on http://127.0.0.1:{port}/ ({companies.Count} companies)");

        const string prefix = "/CR/api/Deeds/";
        while (true)
        {
            HttpListenerContext ctx = listener.GetContext();
            string path = ctx.Request.Url.AbsolutePath;
            string[] company = null;
            if (ctx.Request.HttpMethod == "GET" && path.StartsWith(prefix))
                companies.TryGetValue(path.Substring(prefix.Length), out company);

            byte[] body;
            if (company == null)
            {
                ctx.Response.StatusCode = 404;
                body = Encoding.UTF8.GetBytes("{\"message\":\"not found\"}");
            }
            else
            {
                body = Encoding.UTF8.GetBytes(Deed(company[0], company[1], company[2]));
            }
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.Close();
            Console.WriteLine($"{ctx.Request.HttpMethod} {path} -> {ctx.Response.StatusCode}");
        }
    }

    /// <summary>One deed: fields 0-3 carry the EIK, the name and two empty fields; field 4 the address.</summary>
    static string Deed(string eik, string name, string address)
    {
        string Field(string html) => "{\"htmlData\":\"" + Json("<div class='record-container record-container--preview'><p class='field-text'>" + html + "</p></div>") + "\"}";
        string fields = string.Join(",", Field(eik), Field(name), Field(""), Field(""), Field(string.Join("<br/>", address.Split('|'))));
        return "{\"sections\":[{\"subDeeds\":[{\"groups\":[{\"fields\":[" + fields + "]}]}]}]}";
    }

    static string Json(string s)
    {
        var sb = new StringBuilder();
        foreach (char c in s)
        {
            if (c == '"' || c == '\\') sb.Append('\\').Append(c);
            else if (c < ' ') sb.AppendFormat("\\u{0:x4}", (int)c);
            else sb.Append(c);
        }
        return sb.ToString();
    }
}
