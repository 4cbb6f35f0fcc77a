using System;

namespace SelroTro.Zwrotnica
{
    public class ZWTrasyDostawy
    {
    }
}
