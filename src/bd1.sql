-- Estructura de la base de datos vacía (bd1Vacia.mdb): una tabla por cada una de las que
-- comprueba FormPrincipal.ComprobarBD, con las columnas en el orden en que se leen.
CREATE TABLE Agenda (id INTEGER PRIMARY KEY, codigoAsig INTEGER, fecha DATETIME, hora TEXT, descripcion TEXT);
CREATE TABLE Alumno (dni TEXT PRIMARY KEY, nombre TEXT, observaciones TEXT);
CREATE TABLE Asignatura (codigo INTEGER PRIMARY KEY, nombre TEXT, tipo TEXT, curso INTEGER, creditos REAL);
CREATE TABLE Formar (id INTEGER PRIMARY KEY, id_grupo INTEGER, dni TEXT);
CREATE TABLE Grupo (id INTEGER PRIMARY KEY, numero INTEGER, codigo_asig INTEGER);
CREATE TABLE Hito (id INTEGER PRIMARY KEY, nombre TEXT);
CREATE TABLE Matricular (id INTEGER PRIMARY KEY, dni TEXT, codigo_asig INTEGER);
CREATE TABLE Plantear (idHito INTEGER, codigoAsig INTEGER);
CREATE TABLE Superar (id INTEGER PRIMARY KEY, dni_alumno TEXT, id_Subhito INTEGER, valor TEXT, fecha TEXT);
CREATE TABLE Subhito (id INTEGER PRIMARY KEY, nombre TEXT, tipo TEXT, aluGrupo TEXT, idHito INTEGER);
-- Los subhitos de un hito salen en el orden en que se crearon.
CREATE INDEX SubhitoHito ON Subhito (idHito);
