/*
 * Fills the NomTaxes lookup table with a fixed list of tax, contribution and fee codes, and skips
 * the work when the table already holds the expected number of rows. Each row gives a three-digit
 * group (Type) and its group title, a six-digit Code with its description, a tax rate kept as
 * text, and an optional legal note. The method first counts the rows with the class's query
 * helper. Only if the count differs does it call deleteTaxes and then send every INSERT as one
 * text batch through noQuery. The count check has to come first, because the delete and the reload
 * depend on its result.
 */
using ExcelDataReader;
using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;

namespace ZalteNor
{
    public partial class DatabaseHandler
    {
        /// <summary>
        /// Reloads the tax list only when needed, so calling it again and again is cheap once the
        /// table is full. The literal 169 below must equal the number of INSERT statements in
        /// batchSql, and it does: there are 169 of them between BEGIN TRANSACTION and COMMIT. If a
        /// row is added or removed and the literal is not changed to match, the count will never
        /// equal it after a reload, and every call will delete and reinsert the whole list again.
        /// </summary>
        private void populateNomTaxes()
        {
            // COUNT(*) with no GROUP BY always gives one row, even on an empty table, so reading
            // Rows[0] below relies on that single row and its cnt alias. An empty table gives 0
            // there.
            DataTable countTable = query("SELECT COUNT(*) AS cnt FROM NomTaxes");
            // Zero is also the value TryParse leaves when parsing fails, so an unreadable count is
            // treated like a table that still needs seeding.
            int count = 0;
            // The count is read through ToString and parsed rather than cast, so the check does
            // not depend on which numeric type the provider returns for COUNT(*). For example, a
            // stored 169 becomes the text "169", which parses to 169 and makes the method return
            // early.
            int.TryParse(countTable.Rows[0]["cnt"].ToString(), out count);
            // This is exact equality, so both too few and too many rows lead to a full reload.
            // With 168 rows (one missing), all 169 are written again. With 170 rows (one extra),
            // the delete step runs first, so any row added outside this list is not kept by the
            // reload that follows.
            if (count == 169) return;

            // The delete runs as its own call before the batch, so it is not inside the BEGIN
            // TRANSACTION ... COMMIT pair that wraps the inserts. It has to come before the
            // inserts, because otherwise the new rows would be added on top of whatever the table
            // already holds.
            this.deleteTaxes();

            // The first element opens a transaction and the last one commits it, so all 169
            // inserts are written as one unit. Every statement ends with its own semicolon, which
            // is what lets the elements be joined into a single string. Values are single-quoted
            // SQL literals, so an apostrophe in a new description must be doubled. Embedded double
            // quotes, as in the insurance rows, need only C# escaping. Each Code begins with the
            // three digits of its Type, for example 100211 under 100 and 111010 under 111.
            // TypeDescr is repeated in full on every row of a group.
            string[] batchSql = {
                "BEGIN TRANSACTION;",
                
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('100','ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ','100211','Данъчна основа на облагаемите доставки със ставка 20 %','20%','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('100','ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ','100212','Данъчна основа на ВОП','20%','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('100','ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ','100220','Данъчна основа на ВОП със ставка 9%','9%','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('100','ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ','100226','Данъчна основа по получените доставки по чл. 82, ал. 2 - 6 ЗДДС','Н/П','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('100','ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ','100223','Данъчна основа на начислен данък 20% за доставки на стоки и услуги за лични нужди ','20%','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('100','ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ','100224','Данъчна основа на начислен данък 9% за доставки на стоки и услуги за лични нужди','9%','');",

                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('100','ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ','100213','ДО на облагаемите доставки със ставка 9 %','9%','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('100','ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ','100214','ДО на доставките със ставка 0 % по глава трета от ЗДДС','0%','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('100','ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ','100215','ДО на ВОД на стоки','0%','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('100','ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ','100216','Доставки по чл. 140, 146, 173, ал. 1 и 4 от ЗДДС ','0%','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('100','ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ','100217','Данъчна основа на доставки на услуги по чл. 21, ал. 2 ЗДДС и чл. 22-24 от ЗДДС, с място на изпълнение на територията на друга държава членка','Н/П','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('100','ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ','100218','Данъчна основа на доставки по чл. 69, ал. 2 ЗДДС, вкл. данъчна основа на доставките при условията на дистанционни продажби, с място на изпълнение на територията на друга държава членка','Н/П','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('100','ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ','100219','ДО на освободени доставки и освободените ВОП','Н/П','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('100','ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ','100225','ДО на доставки като посредник в тристранни операции','0%','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('100','ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ','100227','Извършени доставки по чл. 163а или основа при начисляване на ДДС при получени доставки по чл. 163а по ЗДДС - Доставки по част I на приложение 2 от ЗДДС','Н/П','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('100','ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ','100228','ДО на извършени доставки по чл. 163а или основа при начисляване на ДДС при получени доставки по чл. 163а по ЗДДС - Доставки по част II на приложение 2 от ЗДДС','Н/П','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('100','ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ','100229','Внос по чл. 167а - Приложение №3 от ЗДДС','20%','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('100','ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ','100230','Изпращане или транспортиране на стоки от територията на страната до територията на друга държава членка под режим складиране на стоки до поискване по чл. 15а от ЗДДС','Н/П','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('100','ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ','100231','Замяна на лицето, за което са били предназначени стоките по чл. 15а, ал. 4 от ЗДДС','Н/П','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('100','ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ','100232','Корекция на допусната грешка при посочване на идентификационен номер по ДДС на лицето, за което са предназначени стоките при операции, отразени с код 41','Н/П','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('100','ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ','100233','Връщане на стоки на територията на страната по чл. 15а, ал. 5 от ЗДДС','Н/П','');",
                
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('100','ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ','100330','Данъчна основа и данък на получените доставки, ВОП, получените доставки по чл. 82, ал. 2 - 6 ЗДДС и вносът без право на данъчен кредит или без данък','Н/П','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('100','ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ','100331','Данъчна основа на получените доставки, ВОП, получените доставки по чл. 82, ал. 2 - 6 ЗДДС, вносът, както и данъчната основа на получените доставки, използвани за извършване на доставки по чл. 69, ал. 2 ЗДДС с право на пълен данъчен кредит','Н/П','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('100','ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ','100332','Данъчна основа на получените доставки, ВОП, получените доставки по чл. 82, ал. 2 - 6 ЗДДС, вносът, както и данъчната основа на получените доставки, използвани за извършване на доставки по чл. 69, ал. 2 ЗДДС с право на частичен данъчен кредит','Н/П','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('100','ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ','100242','Годишна корекция по чл. 73, ал. 8 от ЗДДС','Н/П','');",
                
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('100','ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ','100344','ДО при придобиване на стоки от посредник в тристранна операция','Н/П','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('100','ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ','100345','ДО на получени доставки по чл. 163а - Доставки по част II на приложение 2 от ЗДДС','Н/П','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('100','ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ','100346','Получени доставки по чл. 163а - Доставки по част I на приложение 2 от ЗДДС','Н/П','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('100','ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ','100347','Внос по чл. 167а от ЗДДС','20%','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('100','ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ','100348','Пристигане на стоки на територията на страната под режим складиране на стоки до поискване по чл. 15а от ЗДДС','Н/П','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('100','ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ','100349','Замяна на лицето, за което са били предназначени стоките без прекратяване на договора по чл. 15а, ал. 4 от ЗДДС','Н/П','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('100','ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ','100350','Брак/липса/унищожаване на стоки по чл. 15а, ал. 10 от ЗДДС','Н/П','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('100','ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ','100351','Прекратяване на договора при режим складиране на стоки до поискване по чл. 15а от ЗДДС','Н/П','');",
                
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('100','ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ','100100','Лихви - данък върху добавената стойност','Н/П','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('100','ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ','100200','Глоби, санкции и наказателни постановления','Н/П','');",

                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('200','КОРПОРАТИВЕН ДАНЪК','200010','Корпоративен данък','10%','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('200','КОРПОРАТИВЕН ДАНЪК','200020','Корпоративен данък','0%','ЗКПО - чл. 174, 175, 176, 176а, ал. 1');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('200','КОРПОРАТИВЕН ДАНЪК','200030','Месечни авансови вноски за корпоративен данък','10%','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('200','КОРПОРАТИВЕН ДАНЪК','200040','Тримесечни авансови вноски за корпоративен данък','10%','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('200','КОРПОРАТИВЕН ДАНЪК','200050','Лицето не е задължено да прави авансови вноски, но по желание извършва тримесечни вноски ','10%','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('200','КОРПОРАТИВЕН ДАНЪК','200060','Лицето не е задължено да прави авансови вноски и не извършва такива вноски ','Н/П','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('200','КОРПОРАТИВЕН ДАНЪК','200070','Лихви - корпоративен данък','','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('200','КОРПОРАТИВЕН ДАНЪК','200080','Глоби, санкции и наказателни постановления','','');",
                
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('300','ДАНЪК ВЪРХУ ПРИХОДИТЕ НА БЮДЖЕТНИТЕ ПРЕДПРИЯТИЯ ПО ЗКПО','300010','Данък върху приходите на общините ','2%','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('300','ДАНЪК ВЪРХУ ПРИХОДИТЕ НА БЮДЖЕТНИТЕ ПРЕДПРИЯТИЯ ПО ЗКПО','300020','Данък върху приходите на бюджетните предприятия, различни от общини ','3%','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('300','ДАНЪК ВЪРХУ ПРИХОДИТЕ НА БЮДЖЕТНИТЕ ПРЕДПРИЯТИЯ ПО ЗКПО','300030','Лихви - данък върху приходите на общините','','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('300','ДАНЪК ВЪРХУ ПРИХОДИТЕ НА БЮДЖЕТНИТЕ ПРЕДПРИЯТИЯ ПО ЗКПО','300040','Лихви - данък върху приходите на бюджетните предприятия, различни от общини','','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('300','ДАНЪК ВЪРХУ ПРИХОДИТЕ НА БЮДЖЕТНИТЕ ПРЕДПРИЯТИЯ ПО ЗКПО','300050','Глоби, санкции и наказателни постановления','','');",
                
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('400','ДАНЪК ВЪРХУ ДОПЪЛНИТЕЛНИТЕ РАЗХОДИ НА НАРОДНИТЕ ПРЕДСТАВИТЕЛИ ПО ЗКПО','400010','Данък върху допълнителните разходи на народните представители','10%','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('400','ДАНЪК ВЪРХУ ДОПЪЛНИТЕЛНИТЕ РАЗХОДИ НА НАРОДНИТЕ ПРЕДСТАВИТЕЛИ ПО ЗКПО','400020','Лихви - данък върху допълнителните разходи на народните представители','','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('400','ДАНЪК ВЪРХУ ДОПЪЛНИТЕЛНИТЕ РАЗХОДИ НА НАРОДНИТЕ ПРЕДСТАВИТЕЛИ ПО ЗКПО','400030','Глоби, санкции и наказателни постановления','','');",
                
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('500','ДАНЪК ВЪРХУ ХАЗАРТНАТА ДЕЙНОСТ ПО ЗКПО','500010','Данък върху хазартната дейност от игри, при които залогът за участие е чрез цената на телефонна или друга електронна съобщителна услуга (месечно)','15%','ЗКПО - чл. 238');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('500','ДАНЪК ВЪРХУ ХАЗАРТНАТА ДЕЙНОСТ ПО ЗКПО','500020','Данък върху хазартната дейност от игри с игрален автомат в игрална зала и игрално казино, съответно всяко игрално място от него (за 1 бр. игрален автомат, съответно всяко игрално място от него, на тримесечие)','500','ЗКПО - чл. 245, ал. 1, т. 1');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('500','ДАНЪК ВЪРХУ ХАЗАРТНАТА ДЕЙНОСТ ПО ЗКПО','500030','Данък върху хазартната дейност от игри с  рулетка в казино за игрална маса  (за 1 бр. игрална маса, на тримесечие)','22,000','ЗКПО - чл. 245, ал. 1, т. 2');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('500','ДАНЪК ВЪРХУ ХАЗАРТНАТА ДЕЙНОСТ ПО ЗКПО','500040','Данък върху хазартната дейност от игри с  друго игрално оборудване в казино (за 1 бр. друго игрално оборудване в казино, на тримесечие)','5,000','ЗКПО - чл. 245, ал. 1, т. 3');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('500','ДАНЪК ВЪРХУ ХАЗАРТНАТА ДЕЙНОСТ ПО ЗКПО','500050','Лихви - Данък върху хазартната дейност','','');",
                
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('600','ДАНЪК ВЪРХУ РАЗХОДИТЕ','600010','Данък върху представителните разходи','10%','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('600','ДАНЪК ВЪРХУ РАЗХОДИТЕ','600020','Данък върху социалните разходи, предоставени в натура','10%','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('600','ДАНЪК ВЪРХУ РАЗХОДИТЕ','600030','Данък върху социалните разходи, предоставени в натура','0%','ЗКПО - чл. 210, ал. 1');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('600','ДАНЪК ВЪРХУ РАЗХОДИТЕ','600040','Данък върху разходите в натура, свързани с предоставени за лично ползване активи и/или с използване на персонал','3%','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('600','ДАНЪК ВЪРХУ РАЗХОДИТЕ','600050','Лихви - данък върху представителните разходи','','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('600','ДАНЪК ВЪРХУ РАЗХОДИТЕ','600060','Лихви - данък върху социалните разходи','','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('600','ДАНЪК ВЪРХУ РАЗХОДИТЕ','600070','Лихви - данък върху разходи в натура, свързани с предоставени за лично ползване активи и/или с използване на персонал','','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('600','ДАНЪК ВЪРХУ РАЗХОДИТЕ','600080','Глоби, санкции и наказателни постановления','','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700010','Възнаграждения по договори за франчайз и факторинг','10.0%','Чл. 195, ал. 1 във вр. с. чл. 12, ал. 5, т. 5 от ЗКПО и чл. 46, ал. 1 във вр. с чл. 37, ал. 1, т. 5 от ЗДДФЛ');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700020','Възнаграждения по договори за франчайз и факторинг','0.0%','СИДДО');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700030','Възнаграждения по договори за франчайз и факторинг','2.0%','СИДДО');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700040','Възнаграждения по договори за франчайз и факторинг','3.0%','СИДДО');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700050','Възнаграждения по договори за франчайз и факторинг','5.0%','СИДДО');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700060','Възнаграждения по договори за франчайз и факторинг','7.0%','СИДДО');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700070','Възнаграждения по договори за франчайз и факторинг','7.5%','СИДДО');",
                
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700080','Авторски и лицензионни възнаграждения','10.0%','Чл. 195, ал. 1 във вр. с. чл. 12, ал. 5, т. 3 от ЗКПО и чл. 46, ал. 1 във вр. с чл. 37, ал. 1, т. 6 от ЗДДФЛ');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700090','Авторски и лицензионни възнаграждения','0.0%','Чл. 195, ал. 6, т. 3 от ЗКПО');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700100','Авторски и лицензионни възнаграждения','0.0%','СИДДО');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700110','Авторски и лицензионни възнаграждения','5.0%','СИДДО');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700120','Авторски и лицензионни възнаграждения','7.0%','СИДДО');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700130','Авторски и лицензионни възнаграждения','7.5%','СИДДО');",
                
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700140','Възнаграждения за технически услуги','10.0%','Чл. 195, ал. 1 във вр. с. чл. 12, ал. 5, т. 4 от ЗКПО и чл. 46, ал. 1 във вр. с чл. 37, ал. 1, т. 7 от ЗДДФЛ');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700150','Възнаграждения за технически услуги','0.0%','СИДДО');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700160','Възнаграждения за технически услуги','5.0%','СИДДО');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700170','Възнаграждения за технически услуги','7.5%','СИДДО');",
                
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700180','Лихви','10.0%','Чл. 195, ал. 1 във вр. с. чл. 12, ал. 5, т. 1 от ЗКПО и чл. 46, ал. 1 във вр. с чл. 37, ал. 1, т. 3 и чл. 38, ал. 11 от ЗДДФЛ');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700190','Лихви','8.0%','Чл. 46, ал. 4 във вр. с чл. 38, ал. 13 от ЗДДФЛ');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700200','Лихви','0.0%','Чл. 195, ал. 6 от ЗКПО, чл. 37, ал. 1, т. 3 и чл. 37, ал. 7 във вр. с чл. 13 от ЗДДФЛ');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700210','Лихви','0.0%','СИДДО');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700220','Лихви','2.0%','СИДДО');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700230','Лихви','3.0%','СИДДО');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700240','Лихви','5.0%','СИДДО');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700250','Лихви','7.0%','СИДДО');",
                
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700260','Доходи от наем или от друго възмездно предоставяне за ползване на движимо имущество','10.0%','Чл. 195, ал. 1 във вр. с. чл. 12, ал. 5, т. 2 от ЗКПО и чл. 46, ал. 1 във вр. с чл. 37, ал. 1, т. 4 от ЗДДФЛ');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700270','Доходи от наем или от друго възмездно предоставяне за ползване на движимо имущество','0.0%','СИДДО');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700280','Доходи от наем или от друго възмездно предоставяне за ползване на движимо имущество','5.0%','СИДДО');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700290','Доходи от наем или от друго възмездно предоставяне за ползване на движимо имущество','7.5%','СИДДО');",
                
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700300','Доходи от наем или от друго възмездно предоставяне за ползване на недвижимо имущество','10.0%','Чл. 195, ал. 1 във вр. с. чл. 12, ал. 8, т. 1 от ЗКПО и чл. 46, ал. 1 във вр. с чл. 37, ал. 1, т. 4 и чл. 38, ал. 12 от ЗДДФЛ');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700310','Доходи от наем или от друго възмездно предоставяне за ползване на недвижимо имущество','0.0%','Чл. 37, ал. 7 във вр. с чл. 13 от ЗДДФЛ');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700320','Доходи от наем или от друго възмездно предоставяне за ползване на недвижимо имущество','0.0%','СИДДО');",
                
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700330','Доходи от дивиденти и ликвидационни дялове','5.0%','Чл. 194, ал. 1 от ЗКПО и чл. 46, ал. 3 във вр. с чл. 38, ал. 1 от ЗДДФЛ');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700340','Доходи от дивиденти и ликвидационни дялове','0.0%','Чл. 194, ал. 3 от ЗКПО');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700350','Доходи от дивиденти и ликвидационни дялове','0.0%','СИДДО');",
                
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700360','Доходи от управление или контрол','10.0%','Чл. 195, ал. 1 във вр. с. чл. 12, ал. 5, т. 6 от ЗКПО и чл. 46, ал. 1 във вр. с чл. 37, ал. 1, т. 9 от ЗДДФЛ');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700370','Доходи от управление или контрол','0.0%','СИДДО');",
                
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700380','Доходите от финансови активи','10.0%','Чл. 195, ал. 1 във вр. с. чл. 12, ал. 2 от ЗКПО');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700390','Доходите от финансови активи','0.0%','СИДДО');",
                
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700400','Неустойки и обезщетения, в полза на чуждестранни лица, установени в юрисдикции с преференциален данъчен режим','10.0%','Чл. 195, ал. 1 във вр. с чл. 12, ал. 9 от ЗКПО и чл. 46, ал. 1 във вр. с чл. 37, ал. 1 от ЗДДФЛ');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700410','Неустойки и обезщетения, в полза на чуждестранни лица, установени в юрисдикции с преференциален данъчен режим','0.0%','СИДДО');",
                
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700420','Доходи от допълнително доброволно осигуряване, от доброволно здравно осигуряване и от застраховки \"Живот\"','10.0%','Чл. 46, ал. 1 във вр. с чл. 38, ал. 8');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700430','Доходи от допълнително доброволно осигуряване, от доброволно здравно осигуряване и от застраховки \"Живот\"','7.0%','Чл. 46, ал. 2 във вр. с чл. 38, ал. 8');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700440','Доходи от допълнително доброволно осигуряване, от доброволно здравно осигуряване и от застраховки \"Живот\"','0.0%','СИДДО');",
                
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700450','Други доходи от източник в България, начислени/изплатени в полза на чуждестранни физически лица','10.0%','Чл. 46, ал. 1 във вр. с чл. 37, ал. 1, т. 1, 2 и 8');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700460','Други доходи от източник в България, начислени/изплатени в полза на чуждестранни физически лица','0.0%','Чл. 37, ал. 7 във вр. с чл. 13 от ЗДДФЛ');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700470','Други доходи от източник в България, начислени/изплатени в полза на чуждестранни физически лица','0.0%','СИДДО');",
                
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700480','Други доходи на местни и чуждестранни физически лица, облагаеми с окончателен данък','10.0%','Чл. 46, ал. 1 във вр. с чл. 38, ал. 10, 14 и 15 от ЗДДФЛ');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700490','Други доходи на местни и чуждестранни физически лица, облагаеми с окончателен данък','0.0%','СИДДО');",
                
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700500','Авансов данък за доход на физическо лице, който се удържа от платеца на дохода ','10.0%','ЗДДФЛ');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700510','Авансов данък за доход на физическо лице, който се удържа от платеца на дохода ','0.0%','СИДДО');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700520','Авансов данък за доход на морско лице, който се удържа от платеца на дохода ','1.0%','');",
                
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700540','Лихви - данък при източника','','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('700','ДАНЪК ПРИ ИЗТОЧНИКА','700530','Глоби, санкции и наказателни постановления','','');",
                
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('800','ДАНЪК ВЪРХУ ДЕЙНОСТТА ОТ ОПЕРИРАНЕ НА КОРАБИ','800010','Стандартна ставка ','10%','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('800','ДАНЪК ВЪРХУ ДЕЙНОСТТА ОТ ОПЕРИРАНЕ НА КОРАБИ','800020','Лихви - данък върху дейността от опериране на кораби','','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('800','ДАНЪК ВЪРХУ ДЕЙНОСТТА ОТ ОПЕРИРАНЕ НА КОРАБИ','800030','Глоби, санкции и наказателни постановления','','');",
                
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('900','ВРЕМЕННА СОЛИДАРНА ВНОСКА ПО РЕГЛАМЕНТ 2022/1854','900010','Временна солидарна вноска по Регламент 2022/1854 (§ 9 от ПЗР на ЗИД на ЗКПО - ДВ бр. 99/2022 г.)','33%','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('900','ВРЕМЕННА СОЛИДАРНА ВНОСКА ПО РЕГЛАМЕНТ 2022/1854','900020','Лихви - Временна солидарна вноска ','','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('900','ВРЕМЕННА СОЛИДАРНА ВНОСКА ПО РЕГЛАМЕНТ 2022/1854','900030','Глоби, санкции и наказателни постановления','','');",
                
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('910','ДАНЪК ВЪРХУ ЗАСТРАХОВАТЕЛНИТЕ ПРЕМИИ','910010','Данък върху застрахователните премии','2%','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('910','ДАНЪК ВЪРХУ ЗАСТРАХОВАТЕЛНИТЕ ПРЕМИИ','910020','Лихви - данък върху застрахователните премии','','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('910','ДАНЪК ВЪРХУ ЗАСТРАХОВАТЕЛНИТЕ ПРЕМИИ','910030','Глоби, санкции и наказателни постановления','','');",
                
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('915','ДОПЪЛНИТЕЛЕН ДАНЪК И НАЦИОНАЛЕН ДОПЪЛНИТЕЛЕН ДАНЪК ПО ГЛАВА ПЕТА А ОТ ЗКПО','915010','Допълнителен данък и национален допълнителен данък','Н/П','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('915','ДОПЪЛНИТЕЛЕН ДАНЪК И НАЦИОНАЛЕН ДОПЪЛНИТЕЛЕН ДАНЪК ПО ГЛАВА ПЕТА А ОТ ЗКПО','915020','Лихви - допълнителен данък и национален допълнителен данък','','');",
                
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('920','ДАНЪК ВЪРХУ ОБЩАТА ГОДИШНА ДАНЪЧНА ОСНОВА ПО ЗДДФЛ','920010','Данък върху годишната данъчна основа','10%','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('920','ДАНЪК ВЪРХУ ОБЩАТА ГОДИШНА ДАНЪЧНА ОСНОВА ПО ЗДДФЛ','920020','Авансов данък','10%','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('920','ДАНЪК ВЪРХУ ОБЩАТА ГОДИШНА ДАНЪЧНА ОСНОВА ПО ЗДДФЛ','920030','Авансов данък за морски лица','1%','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('920','ДАНЪК ВЪРХУ ОБЩАТА ГОДИШНА ДАНЪЧНА ОСНОВА ПО ЗДДФЛ','920040','Лихви - данък върху годишната данъчна основа','','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('920','ДАНЪК ВЪРХУ ОБЩАТА ГОДИШНА ДАНЪЧНА ОСНОВА ПО ЗДДФЛ','920050','Лихви - авансов данък','','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('920','ДАНЪК ВЪРХУ ОБЩАТА ГОДИШНА ДАНЪЧНА ОСНОВА ПО ЗДДФЛ','920060','Лихви - авансов данък за морски лица','','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('920','ДАНЪК ВЪРХУ ОБЩАТА ГОДИШНА ДАНЪЧНА ОСНОВА ПО ЗДДФЛ','920070','Глоби, санкции и наказателни постановления','','');",
                
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('930','ДАНЪК ВЪРХУ ГОДИШНАТА ДАНЪЧНА ОСНОВА ЗА ДОХОДИ ОТ СТОПАНСКА ДЕЙНОСТ КАТО ЕДНОЛИЧЕН ТЪРГОВЕЦ ПО ЗДДФЛ','930010','Данък върху годишната данъчна основа','15%','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('930','ДАНЪК ВЪРХУ ГОДИШНАТА ДАНЪЧНА ОСНОВА ЗА ДОХОДИ ОТ СТОПАНСКА ДЕЙНОСТ КАТО ЕДНОЛИЧЕН ТЪРГОВЕЦ ПО ЗДДФЛ','930020','Авансови вноски','15%','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('930','ДАНЪК ВЪРХУ ГОДИШНАТА ДАНЪЧНА ОСНОВА ЗА ДОХОДИ ОТ СТОПАНСКА ДЕЙНОСТ КАТО ЕДНОЛИЧЕН ТЪРГОВЕЦ ПО ЗДДФЛ','930030','Лихви - данък върху годишната данъчна основа','','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('930','ДАНЪК ВЪРХУ ГОДИШНАТА ДАНЪЧНА ОСНОВА ЗА ДОХОДИ ОТ СТОПАНСКА ДЕЙНОСТ КАТО ЕДНОЛИЧЕН ТЪРГОВЕЦ ПО ЗДДФЛ','930040','Лихви - авансов данък','','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('930','ДАНЪК ВЪРХУ ГОДИШНАТА ДАНЪЧНА ОСНОВА ЗА ДОХОДИ ОТ СТОПАНСКА ДЕЙНОСТ КАТО ЕДНОЛИЧЕН ТЪРГОВЕЦ ПО ЗДДФЛ','930050','Глоби, санкции и наказателни постановления','','');",
                
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('940','ДЪРЖАВНО ОБЩЕСТВЕНО ОСИГУРЯВАНЕ','940010','Фондовете на ДОО за сметка на работодател','','Чл. 6 от КСО');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('940','ДЪРЖАВНО ОБЩЕСТВЕНО ОСИГУРЯВАНЕ','940020','Фондовете на ДОО за сметка на осигуреното лице','','Чл. 6 от КСО');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('940','ДЪРЖАВНО ОБЩЕСТВЕНО ОСИГУРЯВАНЕ','940030','Начети и лихви за ДОО','','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('940','ДЪРЖАВНО ОБЩЕСТВЕНО ОСИГУРЯВАНЕ','940040','ДОО - глоби, санкции и неустойки по наказателни постановления','','');",
                
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('950','ФОНД ДЗПО','950010','Универсален пенсионен фонд, за сметка на работодател/възложител','',' Чл. 157 от КСО');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('950','ФОНД ДЗПО','950020','Универсален пенсионен фонд, за сметка на осиг. лице','',' Чл. 157 от КСО');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('950','ФОНД ДЗПО','950030','Професионален пенсионен фонд ','',' Чл. 157 от КСО');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('950','ФОНД ДЗПО','950040','Начети и лихви за УПФ','','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('950','ФОНД ДЗПО','950050','Начети и лихви ППФ','','');",
                
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('950','ФОНД ДЗПО','950060','УПФ - глоби, санкции, неустойки и обезщетения по наказателни постановления','','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('950','ФОНД ДЗПО','950070','ППФ - глоби, санкции, неустойки и обезщетения по наказателни постановления','','');",
                
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('960','ЗДРАВНО ОСИГУРЯВАНЕ','960010','ЗОВ за сметка на осигуряващия','','ЗЗО и ЗБНЗОК за съответната година ');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('960','ЗДРАВНО ОСИГУРЯВАНЕ','960020','ЗОВ за сметка на осигуеното лице ','','ЗЗО и ЗБНЗОК за съответната година ');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('960','ЗДРАВНО ОСИГУРЯВАНЕ','960030','Начети и лихви за здравно осигуряване','','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('960','ЗДРАВНО ОСИГУРЯВАНЕ','960040','НЗОК - глоби, санкции, неустойки и обезщетения по наказателни постановления','','');",
                
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('970','УЧИТЕЛСКИ ПЕНСИОНЕН ФОНД','970010','Фонд УЧПФ за сметка на осигурителя','','чл. 6 от КСО');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('980','ФОНД ГВРС','980010','Фонд Гарантирани вземания на работниците','','');",
                
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('990','ТАКСИ ПО ЗАКОНА ЗА ХАЗАРТА','990010','Държавна такса по чл. 30, ал. 1 от ЗХ ','','Чл. 3, ал. 1, от Тарифа за таксите, които се събират по ЗХ');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('990','ТАКСИ ПО ЗАКОНА ЗА ХАЗАРТА','990020','Такса за поддържане на лиценз по чл. 30, ал. 3 от ЗХ ','','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('990','ТАКСИ ПО ЗАКОНА ЗА ХАЗАРТА','990030','Такса за поддържане на лиценз по чл. 30, ал. 3 от ЗХ (при събиране на такси и комисионни за участие) ','','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('990','ТАКСИ ПО ЗАКОНА ЗА ХАЗАРТА','990040','Държавна такса за издаване и поддържане на лиценз за онлайн залагания, на основание чл. 30, ал. 4 от ЗХ ','','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('990','ТАКСИ ПО ЗАКОНА ЗА ХАЗАРТА','990050','Държавна такса по чл. 30, ал. 5 от ЗХ за издаване и поддържане на лиценз за игри в игрално казино','','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('990','ТАКСИ ПО ЗАКОНА ЗА ХАЗАРТА','990060','Държавна такса по чл. 30, ал. 6 от ЗХ за издаване и поддържане на лиценз за игри с игрални автомати в игрална зала или игрално казино','','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('990','ТАКСИ ПО ЗАКОНА ЗА ХАЗАРТА','990070','Вноски за социално отговорно поведение – чл. 10а от ЗХ','','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('990','ТАКСИ ПО ЗАКОНА ЗА ХАЗАРТА','990080','Лихви - такси по ЗХ','','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('990','ТАКСИ ПО ЗАКОНА ЗА ХАЗАРТА','990090','Глоби, санкции и наказателни постановления','','');",
                
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('991','Закон за акцизите и данъчните складове','991010','Акциз','','');",
                "INSERT INTO NomTaxes (Type,TypeDescr,Code,CodeDescr,TaxRate,Note) VALUES ('111','Общ код за лихви и санкции','111010','Код за лихви за данъци, задължителни осигурителни вноски, такси по ЗХ, глоби, санкции и наказателни постановления','','');",
                
                "COMMIT;"
            };
            // The elements are joined with single spaces into one multi-statement string: "BEGIN
            // TRANSACTION; INSERT ...; ... COMMIT;". The space only separates the statements,
            // since each one already ends in a semicolon. The whole reload therefore depends on
            // noQuery sending this text as one command that runs every statement in turn. If only
            // the first statement were run, just the BEGIN would take effect and no rows would be
            // written.
            string sql = string.Join(" ", batchSql);
            // The whole list is sent in one call, so there is a single round trip for all 169
            // rows. Nothing returned by the call is checked here. On the next call to this method,
            // the count query should read 169 and return at once without deleting or inserting
            // anything.
            noQuery(sql);
        }
    }
}
