using System;
using SelroTro.ObiektyDanych.Zaliczka;

namespace SelroTro.Ogolne.Sales
{
    public class ZaliczkaService
    {
        public void Add(WplaconaZaliczka zaliczka)
        {
            throw new NotImplementedException();
        }

        public WplaconaZaliczka GetForPosition(int pozId)
        {
            throw new NotImplementedException();
        }
    }
}
