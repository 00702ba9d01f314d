/*
 * Report rows implement this to add their content to the PrintElement they are given.
 */
namespace ObdaVel
{
	public interface IPrintable
	{
		void Print(PrintElement element);		
	}
}
