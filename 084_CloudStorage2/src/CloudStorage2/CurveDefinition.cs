using System;

namespace CloudStorage2
{
    /// <summary>
    /// Domain parameters of a short Weierstrass curve (y² = x³ + ax + b over the prime), by the
    /// curve ids of EcParams: the NIST curves P-256, P-384, P-521 (0 to 2), secp160k1 to
    /// secp256k1 (7 to 10) and brainpoolP256r1, P384r1, P512r1 (14, 16, 17). Values are
    /// unsigned big-endian; the cofactor is 1 for all of them.
    /// </summary>
    internal sealed class CurveDefinition
    {
        private static readonly CurveDefinition[] Known =
        {
            new CurveDefinition(0, "FFFFFFFF00000001000000000000000000000000FFFFFFFFFFFFFFFFFFFFFFFF", "FFFFFFFF00000001000000000000000000000000FFFFFFFFFFFFFFFFFFFFFFFC", "5AC635D8AA3A93E7B3EBBD55769886BC651D06B0CC53B0F63BCE3C3E27D2604B", "6B17D1F2E12C4247F8BCE6E563A440F277037D812DEB33A0F4A13945D898C296", "4FE342E2FE1A7F9B8EE7EB4A7C0F9E162BCE33576B315ECECBB6406837BF51F5", "FFFFFFFF00000000FFFFFFFFFFFFFFFFBCE6FAADA7179E84F3B9CAC2FC632551"), // P-256
            new CurveDefinition(1, "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFEFFFFFFFF0000000000000000FFFFFFFF", "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFEFFFFFFFF0000000000000000FFFFFFFC", "B3312FA7E23EE7E4988E056BE3F82D19181D9C6EFE8141120314088F5013875AC656398D8A2ED19D2A85C8EDD3EC2AEF", "AA87CA22BE8B05378EB1C71EF320AD746E1D3B628BA79B9859F741E082542A385502F25DBF55296C3A545E3872760AB7", "3617DE4A96262C6F5D9E98BF9292DC29F8F41DBD289A147CE9DA3113B5F0B8C00A60B1CE1D7E819D7A431D7C90EA0E5F", "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFC7634D81F4372DDF581A0DB248B0A77AECEC196ACCC52973"), // P-384
            new CurveDefinition(2, "01FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF", "01FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFC", "0051953EB9618E1C9A1F929A21A0B68540EEA2DA725B99B315F3B8B489918EF109E156193951EC7E937B1652C0BD3BB1BF073573DF883D2C34F1EF451FD46B503F00", "00C6858E06B70404E9CD9E3ECB662395B4429C648139053FB521F828AF606B4D3DBAA14B5E77EFE75928FE1DC127A2FFA8DE3348B3C1856A429BF97E7E31C2E5BD66", "011839296A789A3BC0045C8A5FB42C7D1BD998F54449579B446817AFBD17273E662C97EE72995EF42640C550B9013FAD0761353C7086A272C24088BE94769FD16650", "01FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFA51868783BF2F966B7FCC0148F709A5D03BB5C9B8899C47AEBB6FB71E91386409"), // P-521
            new CurveDefinition(7, "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFEFFFFAC73", "00", "07", "3B4C382CE37AA192A4019E763036F4F5DD4D7EBB", "938CF935318FDCED6BC28286531733C3F03C4FEE", "0100000000000000000001B8FA16DFAB9ACA16B6B3"), // secp160k1
            new CurveDefinition(8, "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFEFFFFEE37", "00", "03", "DB4FF10EC057E9AE26B07D0280B7F4341DA5D1B1EAE06C7D", "9B2F2F6D9C5628A7844163D015BE86344082AA88D95E2F9D", "FFFFFFFFFFFFFFFFFFFFFFFE26F2FC170F69466A74DEFD8D"), // secp192k1
            new CurveDefinition(9, "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFEFFFFE56D", "00", "05", "A1455B334DF099DF30FC28A169A467E9E47075A90F7E650EB6B7A45C", "7E089FED7FBA344282CAFBD6F7E319F7C0B0BD59E2CA4BDB556D61A5", "010000000000000000000000000001DCE8D2EC6184CAF0A971769FB1F7"), // secp224k1
            new CurveDefinition(10, "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFEFFFFFC2F", "00", "07", "79BE667EF9DCBBAC55A06295CE870B07029BFCDB2DCE28D959F2815B16F81798", "483ADA7726A3C4655DA4FBFC0E1108A8FD17B448A68554199C47D08FFB10D4B8", "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFEBAAEDCE6AF48A03BBFD25E8CD0364141"), // secp256k1
            new CurveDefinition(14, "A9FB57DBA1EEA9BC3E660A909D838D726E3BF623D52620282013481D1F6E5377", "7D5A0975FC2C3057EEF67530417AFFE7FB8055C126DC5C6CE94A4B44F330B5D9", "26DC5C6CE94A4B44F330B5D9BBD77CBF958416295CF7E1CE6BCCDC18FF8C07B6", "8BD2AEB9CB7E57CB2C4B482FFC81B7AFB9DE27E1E3BD23C23A4453BD9ACE3262", "547EF835C3DAC4FD97F8461A14611DC9C27745132DED8E545C1D54C72F046997", "A9FB57DBA1EEA9BC3E660A909D838D718C397AA3B561A6F7901E0E82974856A7"), // brainpoolP256r1
            new CurveDefinition(16, "8CB91E82A3386D280F5D6F7E50E641DF152F7109ED5456B412B1DA197FB71123ACD3A729901D1A71874700133107EC53", "7BC382C63D8C150C3C72080ACE05AFA0C2BEA28E4FB22787139165EFBA91F90F8AA5814A503AD4EB04A8C7DD22CE2826", "04A8C7DD22CE28268B39B55416F0447C2FB77DE107DCD2A62E880EA53EEB62D57CB4390295DBC9943AB78696FA504C11", "1D1C64F068CF45FFA2A63A81B7C13F6B8847A3E77EF14FE3DB7FCAFE0CBD10E8E826E03436D646AAEF87B2E247D4AF1E", "8ABE1D7520F9C2A45CB1EB8E95CFD55262B70B29FEEC5864E19C054FF99129280E4646217791811142820341263C5315", "8CB91E82A3386D280F5D6F7E50E641DF152F7109ED5456B31F166E6CAC0425A7CF3AB6AF6B7FC3103B883202E9046565"), // brainpoolP384r1
            new CurveDefinition(17, "AADD9DB8DBE9C48B3FD4E6AE33C9FC07CB308DB3B3C9D20ED6639CCA703308717D4D9B009BC66842AECDA12AE6A380E62881FF2F2D82C68528AA6056583A48F3", "7830A3318B603B89E2327145AC234CC594CBDD8D3DF91610A83441CAEA9863BC2DED5D5AA8253AA10A2EF1C98B9AC8B57F1117A72BF2C7B9E7C1AC4D77FC94CA", "3DF91610A83441CAEA9863BC2DED5D5AA8253AA10A2EF1C98B9AC8B57F1117A72BF2C7B9E7C1AC4D77FC94CADC083E67984050B75EBAE5DD2809BD638016F723", "81AEE4BDD82ED9645A21322E9C4C6A9385ED9F70B5D916C1B43B62EEF4D0098EFF3B1F78E2D0D48D50D1687B93B97D5F7C6D5047406A5E688B352209BCB9F822", "7DDE385D566332ECC0EABFA9CF7822FDF209F70024A57B1AA000C55B881F8111B2DCDE494A5F485E5BCA4BD88A2763AED1CA2B2FA8F0540678CD1E0F3AD80892", "AADD9DB8DBE9C48B3FD4E6AE33C9FC07CB308DB3B3C9D20ED6639CCA70330870553E5C414CA92619418661197FAC10471DB1D381085DDADDB58796829CA90069"), // brainpoolP512r1
        };

        private readonly int id = -1;
        public readonly byte[] Prime;
        public readonly byte[] A;
        public readonly byte[] B;
        public readonly byte[] GeneratorX;
        public readonly byte[] GeneratorY;
        public readonly byte[] Order;
        public readonly int Cofactor = 1;

        private CurveDefinition(int id, string prime, string a, string b, string gx, string gy, string order)
            : this(Hex(prime), Hex(a), Hex(b), Hex(gx), Hex(gy), Hex(order), null)
        {
            this.id = id;
        }

        /// <summary>A definition from explicit parameters; GetId tells which known curve it is.</summary>
        public CurveDefinition(byte[] prime, byte[] a, byte[] b, byte[] gx, byte[] gy, byte[] order, byte[] seed)
        {
            Prime = Trim(prime);
            A = Trim(a);
            B = Trim(b);
            GeneratorX = Trim(gx);
            GeneratorY = Trim(gy);
            Order = Trim(order);
        }

        private static byte[] Hex(string text)
        {
            byte[] result = new byte[text.Length / 2];
            for (int i = 0; i < result.Length; i++) result[i] = Convert.ToByte(text.Substring(2 * i, 2), 16);
            return Trim(result);
        }

        private static byte[] Trim(byte[] value)
        {
            if (value == null) return new byte[0];
            int start = 0;
            while (start < value.Length - 1 && value[start] == 0) start++;
            byte[] result = new byte[value.Length - start];
            Array.Copy(value, start, result, 0, result.Length);
            return result;
        }

        private static bool Same(byte[] x, byte[] y)
        {
            if (x.Length != y.Length) return false;
            for (int i = 0; i < x.Length; i++) if (x[i] != y[i]) return false;
            return true;
        }

        public static CurveDefinition FromId(int curveId)
        {
            foreach (CurveDefinition c in Known) if (c.id == curveId) return c;
            return null;
        }

        /// <summary>The id of the known curve with these parameters; -1 when none matches.</summary>
        public int GetId()
        {
            foreach (CurveDefinition c in Known)
            {
                if (Same(c.Prime, Prime) && Same(c.A, A) && Same(c.B, B) && Same(c.GeneratorX, GeneratorX) && Same(c.GeneratorY, GeneratorY) && Same(c.Order, Order)) return c.id;
            }
            return -1;
        }
    }

    /// <summary>The same curve table under the newer generation's names.</summary>
    internal sealed class CurveInfo
    {
        private readonly CurveDefinition definition;

        private CurveInfo(CurveDefinition definition)
        {
            this.definition = definition;
        }

        public CurveInfo(byte[] prime, byte[] a, byte[] b, byte[] gx, byte[] gy, byte[] order, byte[] seed)
        {
            definition = new CurveDefinition(prime, a, b, gx, gy, order, seed);
        }

        public byte[] Prime { get { return definition.Prime; } }
        public byte[] A { get { return definition.A; } }
        public byte[] B { get { return definition.B; } }
        public byte[] GeneratorX { get { return definition.GeneratorX; } }
        public byte[] GeneratorY { get { return definition.GeneratorY; } }
        public byte[] Order { get { return definition.Order; } }
        public int Cofactor { get { return definition.Cofactor; } }

        public static CurveInfo FromId(int curveId)
        {
            CurveDefinition d = CurveDefinition.FromId(curveId);
            return d == null ? null : new CurveInfo(d);
        }

        public int GetId() { return definition.GetId(); }
    }
}
