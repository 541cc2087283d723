/*
 * Prefixes company registration numbers by country and looks up Bulgarian company identifiers
 * online for the rows of the contragents grid. setTypeToIdFromContragentsCountry takes the country
 * from the matching grid row's address, or from the database if the grid has none, and prepends
 * 10, 11 or 12 to the id. The four lookup methods share one pattern: they take rows whose
 * RegistrationNumber starts with "10", strip that prefix, call either the VIES REST service or the
 * registry agency Deeds API, and build a text report that a ShowText dialog displays with the
 * processed count. Each lookup runs under a WaitCursor and times its loop with a Stopwatch, and
 * showStatus writes the elapsed time to the status bar. Dispose releases the designer components
 * container.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ExcelDataReader;
using System.Diagnostics;
using System.Net.Http;
using ZalteNor.args;

namespace ZalteNor.auxl
{
    public partial class XlsToData : Form
    {
        /// <summary>
        /// Returns the id prefixed by country group: 10 for BG, 11 for a code in Util.euCountries,
        /// 12 for a key of Util.dictCountries, otherwise the id unchanged. For example, id
        /// "123456789" with address country "bg" gives code "BG" and returns "10123456789". The
        /// "10" prefix is the one the lookup methods below filter on.
        /// </summary>
        private string setTypeToIdFromContragentsCountry(string id)
        {
            // Извлич държавата на доставчика от неговият адрес във файла
            string country = "";
            // The scan does not stop at a match, so if several rows carry the same number, the
            // last matching row with a readable address sets the country.
            for (int i = 0; i < dgvContragentsData.Rows.Count; i++)
            {
                // Values are compared as strings against id, so the grid value must equal the
                // unprefixed number exactly.
                object oData = dgvContragentsData.Rows[i].Cells["RegistrationNumberOnly"].Value;
                if (oData != null)
                {
                    if (!string.IsNullOrWhiteSpace(oData.ToString()))
                    {
                        if (oData.ToString().Equals(id))
                        {
                            try
                            {
                                // The address array is kept in the cell's Tag, not its Value. A
                                // failed cast, a null Tag element or an empty array throws, and
                                // the catch leaves country as it was.
                                BG.SAFT.Schema.XSD.AddressStructure[] Address = (BG.SAFT.Schema.XSD.AddressStructure[])dgvContragentsData.Rows[i].Cells["Address"].Tag;
                                if (Address != null) country = Address[0].Country;
                            }
                            catch { }
                        }
                    }
                }
            }

            // At least two non-whitespace characters are required before the first two characters
            // are taken as the country code and upper-cased.
            if (!(country is null) && country.Trim().Length > 1)
            {
                string code = country.Substring(0, 2).ToUpper();
                // BG is tested first, so it returns 10 even if the EU list also contains it.
                if (code.Equals("BG"))
                {
                    return "10" + id;
                }
                else if (Util.euCountries.Contains(code))
                {
                    return "11" + id;
                }
                else if (Util.dictCountries.Keys.Contains(code))
                {
                    return "12" + id;
                }
            }
            else
            {
                // Държавата се търси от базата данни
                country = mf.getDbHandler().getCountryByRegNumber(mf.FirmID, id);
                // This branch runs only when the grid gave no usable country. The database result
                // goes through the same three-way classification.
                if (!(country is null) && country.Trim().Length > 1)
                {
                    string code = country.Substring(0, 2).ToUpper();
                    if (code.Equals("BG")) return "10" + id;
                    else if (Util.euCountries.Contains(code)) return "11" + id;
                    else if (Util.dictCountries.Keys.Contains(code)) return "12" + id;
                }
            }
            // This is reached when no country was found, or when the code is in none of the lists.
            // A grid country that matches no list does not fall back to the database.
            return id;
        }

        /// <summary>
        /// DoEvents pumps pending messages so the label repaints while the UI thread is still busy
        /// with the blocking lookup loops.
        /// </summary>
        private void showStatus(String status)
        {
            toolStripStatusLabel2.Text = status;
            Application.DoEvents();
        }

        /// <summary>
        /// For each Bulgarian number, queries the VIES REST endpoint and appends the first word of
        /// the last comma-separated part of the returned address after "EIK -&gt; ".
        /// </summary>
        private void HttpClientEcEuropaEu()
        {
            string sResult = string.Empty;
            int count = 0;
            String newLine = Environment.NewLine;
            using (WaitCursor wc = new WaitCursor())
            {
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();
                try
                {
                    for (int index = 0; index < dgvContragentsData.Rows.Count; index++)
                    {
                        // Rows with a null RegistrationNumber are skipped. Only values carrying
                        // the "10" prefix given to BG ids are looked up.
                        if (dgvContragentsData.Rows[index].Cells["RegistrationNumber"].Value == null) continue;
                        if (dgvContragentsData.Rows[index].Cells["RegistrationNumber"].Value.ToString().StartsWith("10"))
                        {
                            // Removes the two-character prefix, so "10123456789" becomes
                            // "123456789".
                            string sEIK = dgvContragentsData.Rows[index].Cells["RegistrationNumber"].Value.ToString().Substring(2);
                            sResult += sEIK + " -> ";
                            // The counter goes up before the request is made, so the dialog title
                            // counts attempted numbers, not successful ones.
                            count++;
                            try
                            {
                                string responseBody = "";
                                // A new client is created and disposed for every row. Its
                                // BaseAddress and headers apply only to this one request.
                                using (HttpClient client = new HttpClient())
                                {
                                    client.BaseAddress = new Uri("https://ec.europa.eu");
                                    client.DefaultRequestHeaders.Add("User-Agent", "Anything");
                                    client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                                    // .Result blocks the UI thread until the response arrives. The
                                    // relative path resolves against the base host to
                                    // /taxation_customs/vies/rest-api/ms/BG/vat/ followed by the
                                    // number.
                                    HttpResponseMessage response = client.GetAsync($@"taxation_customs/vies/rest-api/ms/BG/vat/" + sEIK).Result;
                                    // A non-success status throws here. The inner catch swallows
                                    // it, so that row shows only "EIK -> " in the report.
                                    response.EnsureSuccessStatusCode();
                                    responseBody = response.Content.ReadAsStringAsync().Result;
                                }
                                if (!string.IsNullOrEmpty(responseBody))
                                {
                                    url.EcEuropaEu_Root r = Newtonsoft.Json.JsonConvert.DeserializeObject<url.EcEuropaEu_Root>(responseBody);
                                    if (r != null)
                                    {
                                        // Example: an address "STR 1, 1000 CITY" splits into two
                                        // parts. The last part is trimmed to "1000 CITY", and its
                                        // first space-separated token, "1000", is appended. A null
                                        // address throws and is swallowed by the inner catch.
                                        string[] arr = r.address.Split(',');
                                        string address = arr[arr.Length - 1];
                                        string[] province = address.Trim().Split(' ');
                                        sResult += province[0];
                                    }
                                }
                            }
                            catch (Exception) { }
                            // A blank line separates entries whether or not the lookup succeeded.
                            sResult += newLine + newLine;
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Only errors outside the per-row try land here. Such an error ends the loop
                    // for all remaining rows.
                    MessageBox.Show(exc.Message + newLine + newLine + exc.InnerException);
                }
                stopWatch.Stop();
                // The elapsed TimeSpan is shown in its default string form, for example
                // 00:00:03.1234567.
                showStatus(stopWatch.Elapsed.ToString());
            }
            // The report dialog opens after the WaitCursor has been disposed, so the normal cursor
            // is back.
            new ShowText($"{count} обработени ЕИК", sResult).ShowDialog();
        }

        /// <summary>
        /// Same per-row flow as the VIES variant, but it fetches a company deed from the registry
        /// agency API and appends the text lines of one HTML field.
        /// </summary>
        private void HttpClientRegistryAgency()
        {
            string sResult = string.Empty;
            int count = 0;
            String newLine = Environment.NewLine;
            using (WaitCursor wc = new WaitCursor())
            {
                // Declared outside the loop, so it keeps the previous row's body until a later
                // request succeeds and overwrites it.
                string responseBody = string.Empty;
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();
                try
                {
                    for (int index = 0; index < dgvContragentsData.Rows.Count; index++)
                    {
                        if (dgvContragentsData.Rows[index].Cells["RegistrationNumber"].Value == null) continue;
                        if (dgvContragentsData.Rows[index].Cells["RegistrationNumber"].Value.ToString().StartsWith("10"))
                        {
                            string sEIK = dgvContragentsData.Rows[index].Cells["RegistrationNumber"].Value.ToString().Substring(2);
                            sResult += sEIK + " -> ";
                            count++;
                            try
                            {
                                using (HttpClient client = new HttpClient())
                                {
                                    // The host comes from the RegistryAgencyUrl app setting when
                                    // present, otherwise from the built-in portal address.
                                    client.BaseAddress = new Uri(System.Configuration.ConfigurationManager.AppSettings["RegistryAgencyUrl"] ?? "https://portal.registryagency.bg");
                                    client.DefaultRequestHeaders.Add("User-Agent", "Anything");
                                    client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                                    // The relative path "CR/api/Deeds/" plus the number is
                                    // resolved against the base address.
                                    HttpResponseMessage response = client.GetAsync($@"CR/api/Deeds/" + sEIK).Result;
                                    response.EnsureSuccessStatusCode();
                                    responseBody = response.Content.ReadAsStringAsync().Result;
                                }
                                if (!string.IsNullOrEmpty(responseBody))
                                {
                                    url.Root r = Newtonsoft.Json.JsonConvert.DeserializeObject<url.Root>(responseBody);
                                    if (r != null)
                                    {
                                        // Walks fixed positions: the first section, subdeed and
                                        // group, then the fifth field. Any missing level or null
                                        // field throws and is silently caught, leaving only "EIK
                                        // -> " for that row.
                                        responseBody = r.sections[0].subDeeds[0].groups[0].fields[4].htmlData;
                                        // These replacements strip the wrapper div and paragraph
                                        // tags that surround the field text.
                                        responseBody = responseBody.Replace(@"<div class='record-container record-container--preview'>", "");
                                        responseBody = responseBody.Replace(@"<p class='field-text'>", "");
                                        responseBody = responseBody.Replace(@"</p>", "");
                                        responseBody = responseBody.Replace(@"</div>", "");
                                        // Both "<br />" forms are first normalized to "<br/>", so
                                        // a single separator splits them all.
                                        responseBody = responseBody.Replace("<br />", "<br/>");
                                        // Example: "A<br />B" becomes "A<br/>B", splits into
                                        // ["A","B"], and is appended as two lines.
                                        string[] arrLines = responseBody.Split(new[] { "<br/>" }, StringSplitOptions.None);
                                        sResult += string.Join(Environment.NewLine, arrLines.ToArray());
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                            sResult += newLine + newLine;
                        }
                    }
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message + newLine + newLine + exc.InnerException);
                }
                stopWatch.Stop();
                showStatus(stopWatch.Elapsed.ToString());
            }
            new ShowText($"{count} обработени ЕИК", sResult).ShowDialog();
        }

        /// <summary>
        /// Performs the VIES lookup with one WebClient shared by all rows. It appends the same
        /// address token as the HttpClient variant, or "null" when deserialization yields nothing.
        /// </summary>
        private void WebClientEcEuropaEu()
        {
            string sResult = string.Empty;
            int count = 0;
            String newLine = Environment.NewLine;
            using (WaitCursor wc = new WaitCursor())
            {
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();
                using (System.Net.WebClient client = new System.Net.WebClient())
                {
                    // The response bytes are decoded as UTF-8 instead of the client's default
                    // encoding, which keeps Cyrillic text readable.
                    client.Encoding = System.Text.Encoding.UTF8;
                    string url = @"https://ec.europa.eu/taxation_customs/vies/rest-api/ms/BG/vat/";
                    string process = string.Empty;
                    try
                    {
                        for (int index = 0; index < dgvContragentsData.Rows.Count; index++)
                        {
                            if (dgvContragentsData.Rows[index].Cells["RegistrationNumber"].Value == null) continue;
                            if (dgvContragentsData.Rows[index].Cells["RegistrationNumber"].Value.ToString().StartsWith("10"))
                            {
                                string sEIK = dgvContragentsData.Rows[index].Cells["RegistrationNumber"].Value.ToString().Substring(2);
                                sResult += sEIK + " -> ";
                                count++;
                                // The download sits outside the inner try, so a failed request
                                // goes to the outer catch and stops processing of all later rows.
                                process = client.DownloadString(url + sEIK);
                                try
                                {
                                    if (!string.IsNullOrEmpty(process))
                                    {
                                        ZalteNor.url.EcEuropaEu_Root r = Newtonsoft.Json.JsonConvert.DeserializeObject<ZalteNor.url.EcEuropaEu_Root>(process);
                                        if (r != null)
                                        {
                                            string[] arr = r.address.Split(',');
                                            string address = arr[arr.Length - 1];
                                            string[] province = address.Trim().Split(' ');
                                            sResult += province[0];
                                        }
                                        else sResult += "null";
                                    }
                                }
                                catch (Exception exc)
                                {
                                    // Parse errors show a message box captioned "internal try" for
                                    // the row, and the loop then continues.
                                    MessageBox.Show(exc.Message + newLine + newLine + exc.InnerException, "internal try");
                                }
                                sResult += newLine + newLine;
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        MessageBox.Show(exc.Message + newLine + newLine + exc.InnerException);
                    }
                }
                stopWatch.Stop();
                showStatus(stopWatch.Elapsed.ToString());
            }
            new ShowText($"{count} обработени ЕИК", sResult).ShowDialog();
        }

        /// <summary>
        /// Performs the registry agency lookup with a new WebClient for each row. Because the
        /// download sits inside the inner try, a failed request only affects its own row.
        /// </summary>
        private void WebClientRegistryAgency()
        {
            string sResult = string.Empty;
            int count = 0;
            String newLine = Environment.NewLine;
            using (WaitCursor wc = new WaitCursor())
            {
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();
                // The full endpoint prefix is built once, before the loop, from the same setting
                // and default used by the HttpClient variant. Each number is then appended to it.
                string url = (System.Configuration.ConfigurationManager.AppSettings["RegistryAgencyUrl"] ?? "https://portal.registryagency.bg") + "/CR/api/Deeds/";
                string process = string.Empty;
                try
                {
                    for (int index = 0; index < dgvContragentsData.Rows.Count; index++)
                    {
                        if (dgvContragentsData.Rows[index].Cells["RegistrationNumber"].Value == null) continue;
                        if (dgvContragentsData.Rows[index].Cells["RegistrationNumber"].Value.ToString().StartsWith("10"))
                        {
                            string sEIK = dgvContragentsData.Rows[index].Cells["RegistrationNumber"].Value.ToString().Substring(2);
                            sResult += sEIK + " -> ";
                            count++;
                            try
                            {
                                using (System.Net.WebClient client = new System.Net.WebClient())
                                {
                                    client.Encoding = System.Text.Encoding.UTF8;
                                    // Download and parsing errors alike reach the inner catch,
                                    // which shows one message box per failing row before moving
                                    // on.
                                    process = client.DownloadString(url + sEIK);
                                }
                                if (!string.IsNullOrEmpty(process))
                                {
                                    ZalteNor.url.Root r = Newtonsoft.Json.JsonConvert.DeserializeObject<ZalteNor.url.Root>(process);
                                    if (r != null)
                                    {
                                        // The same fixed-position field extraction and tag
                                        // stripping as in the HttpClient registry lookup.
                                        process = r.sections[0].subDeeds[0].groups[0].fields[4].htmlData;
                                        process = process.Replace(@"<div class='record-container record-container--preview'>", "");
                                        process = process.Replace(@"<p class='field-text'>", "");
                                        process = process.Replace(@"</p>", "");
                                        process = process.Replace(@"</div>", "");
                                        process = process.Replace("<br />", "<br/>");
                                        string[] arrLines = process.Split(new[] { "<br/>" }, StringSplitOptions.None);
                                        sResult += string.Join(Environment.NewLine, arrLines.ToArray());
                                    }
                                }
                            }
                            catch (Exception exc)
                            {
                                MessageBox.Show(exc.Message + newLine + newLine + exc.InnerException, "internal try");
                            }
                            sResult += newLine + newLine;
                        }
                    }
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message + newLine + newLine + exc.InnerException);
                }
                stopWatch.Stop();
                showStatus(stopWatch.Elapsed.ToString());
            }
            new ShowText($"{count} обработени ЕИК", sResult).ShowDialog();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed disposal releases the designer's component container. The base class is
            // always called, whatever the value of disposing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
