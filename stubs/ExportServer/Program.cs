// Stand-in for the web page's export server: keeps each uploaded export by type and serves it back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

string url = Environment.GetEnvironmentVariable("EXPORT_SERVER_URL") ?? "http://localhost:5080/";
var contentTypes = new Dictionary<string, string>
{
    ["xls"] = "application/vnd.ms-excel",
    ["xml"] = "text/xml",
    ["doc"] = "application/msword",
    ["csv"] = "text/csv",
};
var files = new Dictionary<string, byte[]>();
var listener = new HttpListener();
listener.Prefixes.Add(url);
listener.Start();
Console.WriteLine("Export server listening on " + url);
while (true)
{
    HttpListenerContext context = listener.GetContext();
    HttpListenerRequest request = context.Request;
    HttpListenerResponse response = context.Response;
    string name = request.Url.Segments[^1];
    string type = request.QueryString["type"];
    if (request.HttpMethod == "POST" && name == "ExportHandler.aspx" && type != null)
    {
        using var body = new MemoryStream();
        request.InputStream.CopyTo(body);
        files[type] = body.ToArray();
    }
    else if (request.HttpMethod == "GET" && name.StartsWith("Export.") && files.TryGetValue(name.Substring(7), out byte[] data))
    {
        response.ContentType = contentTypes.GetValueOrDefault(name.Substring(7), "application/octet-stream");
        response.OutputStream.Write(data);
    }
    else
    {
        response.StatusCode = 404;
    }
    response.Close();
}
