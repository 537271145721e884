/*
 * Wraps a list of GranjaDTO that starts empty rather than null.
 */
using System.Collections.Generic;

namespace DataTransfer.DTO.GranjasDTO
{
    public class ListaDeGranjasDTO
    {
        public List<GranjaDTO> Granjas { get; set; } = new List<GranjaDTO>();
    }
}
