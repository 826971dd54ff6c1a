/*
 * Names seventeen wavelet filter kinds as enum values, numbered from zero with HAAR.
 */
namespace NorraTia.Entity
{
	public enum WaveletFltType
	{
		HAAR,
		DB_4,
		DB_6,
		DB_8,
		DB_10,
		DB_12,
		DB_20,
		COIF_2,
		COIF_4,
		COIF_6,
		BIOR_2_2,
		BIOR_2_4,
		BIOR_3_3,
		BIOR_3_7,
		PSEU_4_4,
		LEM,
		BURA
	}
}
