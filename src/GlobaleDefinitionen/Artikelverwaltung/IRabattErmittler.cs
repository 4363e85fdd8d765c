/*
 * Declares one calculation that turns brutto, netto and kosten into a decimal result.
 */
namespace GlobaleDefinitionen.Artikelverwaltung
{
	public interface IRabattErmittler
	{
		decimal BerechneRabatt(decimal brutto, decimal netto, decimal kosten);
	}
}
