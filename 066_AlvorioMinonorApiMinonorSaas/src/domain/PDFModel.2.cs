/*
 * Empty base class giving P901 through P909 one common type.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
    public class PDFModel
    {
    }
}
