/*
 * FIcon returns symbol strings from the common string table by fixed ids. For the cash symbol it
 * picks the id by the currency that CountryUtil derives from the device's country code. The FIcon
 * methods call GetName on csvLoader.m_string_common directly, so that table must be loaded before
 * the first call. CountryUtil maps only KR, JP, CN, GB and a fixed list of euro countries. Any
 * other code falls to DOLLAR.
 */
using UnityEngine;

using Vectrosity;

public static class FIcon
{
    public static string _MagicPowder()
    {
        return csvLoader.m_string_common.GetName(70000139);
    }

    public static string _HeartPoint()
    {
        return csvLoader.m_string_common.GetName(70000154);
    }

    public static string _CoinIcon()// black sugar
    {
        return csvLoader.m_string_common.GetName(70000034);
    }

    public static string _CandyIcon()
    {
        return csvLoader.m_string_common.GetName(70000036);
    }

    /// <summary>
    /// Each branch calls GetCurrency again, and every call queries the device's country code.
    /// </summary>
    public static string _Cash()
    {
        if (CountryUtil.GetCurrency() == CountryUtil.Currency.DOLLAR)
            return csvLoader.m_string_common.GetName(70000178);
        if (CountryUtil.GetCurrency() == CountryUtil.Currency.EURO)
            return csvLoader.m_string_common.GetName(70000786);
        if (CountryUtil.GetCurrency() == CountryUtil.Currency.POUND)
            return csvLoader.m_string_common.GetName(70000787);
        else if (CountryUtil.GetCurrency() == CountryUtil.Currency.WON)
            return csvLoader.m_string_common.GetName(70000717);
        else if (CountryUtil.GetCurrency() == CountryUtil.Currency.YEN)
            return csvLoader.m_string_common.GetName(70000788);
        else if (CountryUtil.GetCurrency() == CountryUtil.Currency.YUAN)
            return csvLoader.m_string_common.GetName(70000789);

        // Reached when the currency is DOLLAR or matches no branch, so it uses the same id as the
        // DOLLAR case.
        return csvLoader.m_string_common.GetName(70000178);
    }
}

public static class CountryUtil
{
    public enum Currency
    {
        EURO,
        POUND,
        YEN,
        YUAN,
        WON,
        DOLLAR,
    }

    /// <summary>
    /// Compares exact, case-sensitive strings: "kr" or an empty code gives DOLLAR.
    /// </summary>
    public static Currency GetCurrency()
    {
        Currency myCurrency = Currency.DOLLAR;

        string countryCode = PhonePlugin.GetCountryCode();
        if (countryCode == "KR")
        {
            myCurrency = Currency.WON;
        }
        else if (countryCode == "JP")
        {
            myCurrency = Currency.YEN;
        }
        else if (countryCode == "CN")
        {
            myCurrency = Currency.YUAN;
        }
        else if (countryCode == "GB")
        {
            myCurrency = Currency.POUND;
        }
        else if (countryCode == "DE")       // 독일
        {
            // Every remaining branch maps one euro-zone country code to EURO.
            myCurrency = Currency.EURO;
        }
        else if (countryCode == "FR")       // 프랑스
        {
            myCurrency = Currency.EURO;
        }
        else if (countryCode == "IT")       // 이탈리아
        {
            myCurrency = Currency.EURO;
        }
        else if (countryCode == "ES")       // 스페인
        {
            myCurrency = Currency.EURO;
        }
        else if (countryCode == "NL")       // 네덜란드
        {
            myCurrency = Currency.EURO;
        }
        else if (countryCode == "GR")       // 그리스
        {
            myCurrency = Currency.EURO;
        }
        else if (countryCode == "PT")       // 포르투갈
        {
            myCurrency = Currency.EURO;
        }
        else if (countryCode == "BE")       // 벨기에
        {
            myCurrency = Currency.EURO;
        }
        else if (countryCode == "AT")       // 오스트리아
        {
            myCurrency = Currency.EURO;
        }
        else if (countryCode == "IE")       // 아일랜드
        {
            myCurrency = Currency.EURO;
        }
        else if (countryCode == "FI")       // 핀란드
        {
            myCurrency = Currency.EURO;
        }
        else if (countryCode == "LU")       // 룩셈부르크
        {
            myCurrency = Currency.EURO;
        }
        else if (countryCode == "AD")       // 안도라
        {
            myCurrency = Currency.EURO;
        }
        else if (countryCode == "MC")       // 모나코
        {
            myCurrency = Currency.EURO;
        }
        else if (countryCode == "SM")       // 산마리노
        {
            myCurrency = Currency.EURO;
        }
        else if (countryCode == "CY")       // 사이프러스
        {
            myCurrency = Currency.EURO;
        }
        else if (countryCode == "SK")       // 슬로바키아
        {
            myCurrency = Currency.EURO;
        }
        else if (countryCode == "MT")       // 몰타
        {
            myCurrency = Currency.EURO;
        }
        else if (countryCode == "SI")       // 슬로베니아
        {
            myCurrency = Currency.EURO;
        }
        // DOLLAR is the default for any code that is not listed.
        return myCurrency;
    }
};
