/*
 * Holds one subject's codigo, nombre, tipo, curso and creditos as given to the constructor; only
 * codigo and nombre can be read back.
 */
using System;

namespace WindowsApplication1
{
	/// <summary>
	/// Descripción breve de Asignatura.
	/// </summary>
	public class Asignatura
	{
		int codigo;
		String nombre;
		String tipo;
		int curso;
		double creditos;
		conexion con=new conexion();
		public Asignatura(int codigoP, String nombreP,String tipoP, int cursoP, double creditosP)
		{
			codigo=codigoP;
			nombre=nombreP;
			tipo=tipoP;
			curso=cursoP;
			creditos=creditosP;
		}
		public int VerCodigo()
		{
			return codigo;
		}
		public string VerNombre()
		{
			return nombre;
		}
	}
}
