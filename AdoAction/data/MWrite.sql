-- MWrite.mdb for the Jet stand-in (a SQLite file): the word store of the MouseTyper window.
-- MWrite: one row a word with its five translations and its frequency (NrOff).
-- lettersnumbers: per language its letters first (within the first 34 places, the search
-- letters), then the digits and the punctuation, in ssequence order.
-- Phrases: a few phrases per language.
create table MWrite (
  IID integer primary key autoincrement,
  SString text, SString_DE text, SString_ES text, SString_FR text, SString_IT text, SString_PO text,
  NrOff integer default 0
);
create table lettersnumbers (lettercode text, sstring text, ssequence integer);
create table Phrases (lettercode text, sstring text);

insert into MWrite (SString, SString_DE, SString_ES, SString_FR, SString_IT, SString_PO, NrOff) values
  ('the', 'der', 'el', 'le', 'il', 'o', 980),
  ('and', 'und', 'y', 'et', 'e', 'e', 950),
  ('of', 'von', 'de', 'de', 'di', 'de', 900),
  ('to', 'zu', 'a', 'à', 'a', 'para', 870),
  ('in', 'in', 'en', 'dans', 'in', 'em', 850),
  ('is', 'ist', 'es', 'est', 'è', 'é', 800),
  ('you', 'du', 'tú', 'tu', 'tu', 'tu', 760),
  ('that', 'dass', 'que', 'que', 'che', 'que', 740),
  ('he', 'er', 'él', 'il', 'lui', 'ele', 690),
  ('was', 'war', 'era', 'était', 'era', 'era', 680),
  ('for', 'für', 'para', 'pour', 'per', 'para', 670),
  ('on', 'auf', 'sobre', 'sur', 'su', 'sobre', 660),
  ('are', 'sind', 'son', 'sont', 'sono', 'são', 650),
  ('with', 'mit', 'con', 'avec', 'con', 'com', 640),
  ('they', 'sie', 'ellos', 'ils', 'loro', 'eles', 630),
  ('be', 'sein', 'ser', 'être', 'essere', 'ser', 620),
  ('one', 'eins', 'uno', 'un', 'uno', 'um', 600),
  ('have', 'haben', 'tener', 'avoir', 'avere', 'ter', 590),
  ('this', 'dies', 'esto', 'ceci', 'questo', 'isto', 580),
  ('time', 'Zeit', 'tiempo', 'temps', 'tempo', 'tempo', 520),
  ('good', 'gut', 'bueno', 'bon', 'buono', 'bom', 500),
  ('day', 'Tag', 'día', 'jour', 'giorno', 'dia', 400),
  ('house', 'Haus', 'casa', 'maison', 'casa', 'casa', 380),
  ('water', 'Wasser', 'agua', 'eau', 'acqua', 'água', 360),
  ('man', 'Mann', 'hombre', 'homme', 'uomo', 'homem', 350),
  ('many', 'viele', 'muchos', 'beaucoup', 'molti', 'muitos', 340),
  ('make', 'machen', 'hacer', 'faire', 'fare', 'fazer', 330),
  ('mother', 'Mutter', 'madre', 'mère', 'madre', 'mãe', 320),
  ('maybe', 'vielleicht', 'quizás', 'peut-être', 'forse', 'talvez', 310),
  ('main', 'Haupt', 'principal', 'principal', 'principale', 'principal', 300),
  ('market', 'Markt', 'mercado', 'marché', 'mercato', 'mercado', 280),
  ('machine', 'Maschine', 'máquina', 'machine', 'macchina', 'máquina', 270),
  ('word', 'Wort', 'palabra', 'mot', 'parola', 'palavra', 260),
  ('friend', 'Freund', 'amigo', 'ami', 'amico', 'amigo', 250),
  ('magic', 'Magie', 'magia', 'magie', 'magia', 'magia', 150),
  ('magazine', 'Zeitschrift', 'revista', 'magazine', 'rivista', 'revista', 140),
  ('magnet', 'Magnet', 'imán', 'aimant', 'magnete', 'ímã', 120),
  ('magnificent', 'großartig', 'magnífico', 'magnifique', 'magnifico', 'magnífico', 100),
  ('magnitude', 'Größe', 'magnitud', 'magnitude', 'grandezza', 'magnitude', 90);

-- Each language's letters, then the digits and the punctuation, one row a character.
with recursive chars(lettercode, characters, ssequence) as (
  select lettercode, letters || '0123456789;:-.,?!''', 1 from (
    select 'EN' as lettercode, 'abcdefghijklmnopqrstuvwxyz' as letters
    union all select 'FR', 'abcdefghijklmnopqrstuvwxyzéèàçê'
    union all select 'DE', 'abcdefghijklmnopqrstuvwxyzäöüß'
    union all select 'IT', 'abcdefghijklmnopqrstuvwxyzàèéìòù'
    union all select 'ES', 'abcdefghijklmnopqrstuvwxyzñáéíóú'
    union all select 'PO', 'abcdefghijklmnopqrstuvwxyzãõçáéâêó')
  union all select lettercode, characters, ssequence + 1 from chars
    where ssequence < length(characters))
insert into lettersnumbers (lettercode, sstring, ssequence)
  select lettercode, substr(characters, ssequence, 1), ssequence from chars;

insert into Phrases (lettercode, sstring) values
  ('EN', 'How are you?'),
  ('EN', 'Thank you very much'),
  ('EN', 'See you tomorrow'),
  ('FR', 'Comment allez-vous ?'),
  ('FR', 'Merci beaucoup'),
  ('FR', 'À demain'),
  ('DE', 'Wie geht es dir?'),
  ('DE', 'Vielen Dank'),
  ('DE', 'Bis morgen'),
  ('IT', 'Come stai?'),
  ('IT', 'Grazie mille'),
  ('IT', 'A domani'),
  ('ES', '¿Cómo estás?'),
  ('ES', 'Muchas gracias'),
  ('ES', 'Hasta mañana'),
  ('PO', 'Como vai?'),
  ('PO', 'Muito obrigado'),
  ('PO', 'Até amanhã');
