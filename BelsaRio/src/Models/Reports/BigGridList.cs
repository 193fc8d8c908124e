/*
 * An internal class whose only member is an empty parameterless constructor.
 */
namespace BelsaRio.Models.Reports
{
  internal class BigGridList
  {
    public BigGridList()
    {
    }
  }
}
