namespace DataTransfer.DTO
{
    public class EmpresaDTO
    {
        public int Id { get; set; }

        /// <summary>
        /// Trade name.
        /// </summary>
        public string Nome { get; set; }

        public string RazaoSocial { get; set; }
        public string CnpjCpf { get; set; }
        public string Telefone { get; set; }
        public string Email { get; set; }
        public byte[] Logotipo { get; set; }
        public Endereco EnderecoDaSede { get; set; }

        /// <summary>
        /// Municipality where the company issues its NFS-e (service invoices).
        /// </summary>
        public string MunicipioNFSe { get; set; }

        /// <summary>
        /// Tax regime code (CRT) as in the NF-e: 1 Simples Nacional, 2 Simples Nacional over the
        /// sub-limit, 3 normal regime, 4 MEI.
        /// </summary>
        public int CodigoDoRegimeTributario { get; set; }

        /// <summary>
        /// Normal regime (CRT 3): items take a CST for ICMS.
        /// </summary>
        public bool IsRegimeTributarioNormal => CodigoDoRegimeTributario == 3;

        /// <summary>
        /// Simples Nacional (CRT 1, 2 or 4): items take a CSOSN.
        /// </summary>
        public bool IsRegimeTributarioSimplesNacional =>
            CodigoDoRegimeTributario == 1 || CodigoDoRegimeTributario == 2 || CodigoDoRegimeTributario == 4;

        /// <summary>
        /// Selection mark in company pickers.
        /// </summary>
        public bool IsChecked { get; set; }

        public class Endereco
        {
            public string Logradouro { get; set; }
            public string Numero { get; set; }
            public string Complemento { get; set; }
            public string Bairro { get; set; }
            public string Cep { get; set; }
            public string NomeDoMunicipio { get; set; }
            public string SiglaDoEstado { get; set; }

            /// <summary>
            /// E.g. "Londrina - PR"; only the name when the state is unknown.
            /// </summary>
            public string NomeDoMunicipioESiglaDoEstado =>
                string.IsNullOrEmpty(SiglaDoEstado) ? NomeDoMunicipio : $"{NomeDoMunicipio} - {SiglaDoEstado}";
        }
    }
}
