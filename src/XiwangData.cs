/// <summary>
/// Builds the layout templates for Xiwang. The constructor calls one method per room type from 1 to
/// 11, then tops. Each method makes a single LGobject, sets its roomType, appends eight rows of ten
/// characters from top to bottom, and registers it through the PlanetData method named after it.
/// The grids are stored as written and are not checked or changed here.
/// </summary>
public class XiwangData: PlanetData{
	
	public XiwangData(){
		// Each call registers exactly one template, and the tops template is registered last.
		room1s();
		room2s();
		room3s();
		room4s();
		room5s();
		room6s();
		room7s();
		room8s();
		room9s();
		room10s();
		room11s();
		tops();

	}
	private void tops(){
		// The tops template is tagged roomType 1, the same as the room1s template. Only its
		// registration through addRoomToTops keeps it apart.
		LGobject room1=new LGobject();
		room1.roomType=1;
		// Rows are appended, so the first Add becomes row 0 of the template.
		room1.room.Add("xxxxxxxxxx");
		room1.room.Add("xxxxxxxxxx");
		room1.room.Add("xxxxxxxxxx");
		room1.room.Add("xxxxxxxxxx");
		room1.room.Add("xxxxxxxxxx");
		room1.room.Add("xxxxxxxxxx");
		room1.room.Add("x00xxxx00x");
		room1.room.Add("0000000000");
		addRoomToTops(room1);
	}
	private void room1s(){
		LGobject room1=new LGobject();
		// roomType matches the method's number from room1s to room11s. Keep the number, the
		// variable and the addRoomToRoomN call in step when copying a method.
		room1.roomType=1;
		// Every template in this class is eight rows of ten characters, and edited rows should
		// keep that size to match the rest.
		room1.room.Add("x00xxx00xx");
		room1.room.Add("xxxxxxxxxx");
		room1.room.Add("xxxxxxxxxx");
		room1.room.Add("xxxxxxxxxx");
		room1.room.Add("xxxxxxxxxx");
		room1.room.Add("00xxxxxx00");
		room1.room.Add("000xxxx000");
		room1.room.Add("0000000000");
		addRoomToRoom1(room1);
	}
	private void room2s(){
		LGobject room2=new LGobject();
		room2.roomType=2;
		room2.room.Add("0xxxxxxxx0");
		room2.room.Add("00000xxxx0");
		room2.room.Add("0xxxxxxxx0");
		room2.room.Add("0xxxxxx000");
		room2.room.Add("0xxxxxxxx0");
		room2.room.Add("00000xxxx0");
		room2.room.Add("0xxxxxxxx0");
		room2.room.Add("0xxxxxx000");
		addRoomToRoom2(room2);
	}
	private void room3s(){
		LGobject room3=new LGobject();
		room3.roomType=3;
		room3.room.Add("0xxxxxxxx0");
		room3.room.Add("0000xxxxx0");
		room3.room.Add("0xxxxxxxxx");
		room3.room.Add("0xxxx0000x");
		room3.room.Add("0xxxxxxxxx");
		room3.room.Add("0000xxxxxx");
		room3.room.Add("000000xxxx");
		room3.room.Add("0000000000");
		addRoomToRoom3(room3);
	}
	private void room4s(){
		LGobject room4=new LGobject();
		room4.roomType=4;
		room4.room.Add("0xxxxxxxx0");
		room4.room.Add("xxxxxx0000");
		room4.room.Add("xxxxxxxxx0");
		room4.room.Add("xxx00xxxx0");
		room4.room.Add("xxxxxxxxx0");
		room4.room.Add("x0xxxxxxx0");
		room4.room.Add("0000xxxxx0");
		room4.room.Add("0000000000");
		addRoomToRoom4(room4);
	}
	private void room5s(){
		// Each method builds a fresh LGobject, so templates never share row lists.
		LGobject room5=new LGobject();
		room5.roomType=5;
		room5.room.Add("000000x000");
		room5.room.Add("xxxx0xxx00");
		room5.room.Add("xxxxxxxx00");
		room5.room.Add("xxxxxxxx00");
		room5.room.Add("xxxxx00xx0");
		room5.room.Add("xxxxxxxxx0");
		room5.room.Add("0xxxxxxx00");
		room5.room.Add("00xx00xx00");
		addRoomToRoom5(room5);
	}
	private void room6s(){
		LGobject room6=new LGobject();
		room6.roomType=6;
		room6.room.Add("000xx000xx");
		room6.room.Add("0xxxxxxxxx");
		room6.room.Add("0xxxxxxxxx");
		room6.room.Add("00xxxxxxxx");
		room6.room.Add("0xxx00xxxx");
		room6.room.Add("00xxxxxxxx");
		room6.room.Add("00xxxxxxx0");
		room6.room.Add("00xx00xx00");
		addRoomToRoom6(room6);
	}
	private void room7s(){
		LGobject room7=new LGobject();
		room7.roomType=7;
		room7.room.Add("0000000000");
		room7.room.Add("xxxx00xxxx");
		room7.room.Add("xxxxxxxxxx");
		room7.room.Add("x00xxxx00x");
		room7.room.Add("xxxxxxxxxx");
		room7.room.Add("xxxxxxxxxx");
		room7.room.Add("00xxxxxx00");
		room7.room.Add("00xx00xx00");
		addRoomToRoom7(room7);
	}
	private void room8s(){
		LGobject room8=new LGobject();
		room8.roomType=8;
		room8.room.Add("00xxxxxx00");
		room8.room.Add("00x0xx0x00");
		room8.room.Add("xxxxxxxxxx");
		room8.room.Add("xxxx00xxxx");
		room8.room.Add("xxxxxxxxxx");
		room8.room.Add("x00xxxxx0x");
		room8.room.Add("00000x0000");
		room8.room.Add("0000000000");
		addRoomToRoom8(room8);
	}
	private void room9s(){
		LGobject room9=new LGobject();
		room9.roomType=9;
		// This is the only row in these templates with a character other than x or 0.
		room9.room.Add("0009xxxx00");
		room9.room.Add("00xxxxxx00");
		room9.room.Add("xxxxxx0000");
		room9.room.Add("xxxxxxxx00");
		room9.room.Add("x00xxxxx00");
		room9.room.Add("xxxxxx0000");
		room9.room.Add("00xxxxxx00");
		room9.room.Add("00xx00xx00");
		addRoomToRoom9(room9);
	}
	private void room10s(){
		LGobject room10=new LGobject();
		// From roomType 10 on, the number has two digits, but the pattern of type, rows and
		// registration stays the same.
		room10.roomType=10;
		room10.room.Add("00xxxxxx00");
		room10.room.Add("0000xxxx00");
		room10.room.Add("00xxxxxxxx");
		room10.room.Add("00xx00xxxx");
		room10.room.Add("00xxxxxxxx");
		room10.room.Add("00xxxxxx00");
		room10.room.Add("00xx0xxx00");
		room10.room.Add("00x000xx00");
		addRoomToRoom10(room10);
	}
	private void room11s(){
		LGobject room11=new LGobject();
		room11.roomType=11;
		room11.room.Add("00xxxx00x0");
		room11.room.Add("00xxxxxx00");
		room11.room.Add("xxx0xxxxxx");
		room11.room.Add("xxxxxxxxxx");
		room11.room.Add("xxxxx00xxx");
		room11.room.Add("xxxxxxxx0x");
		room11.room.Add("xx00xxxx0x");
		room11.room.Add("0xxxxxxx00");
		addRoomToRoom11(room11);
	}
}
