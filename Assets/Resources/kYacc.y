%{
/* The parser of the small C-like language: hello.exe checks testcase.txt and writes
   symbolTable.txt, one row for each declared name. */
#include <stdio.h>
#include <string.h>
int yylex(void);
void yyerror(const char *message);
extern int yylineno;
extern char *yytext;
extern FILE *yyin;

struct symbol { char *name, *type, *kind, *scope; int line; } symbols[1000];
int count;
char *type, *scope = "global";

void declare(char *name, char *kind)
{
    if (count < 1000) {
        struct symbol s = { name, type, kind, scope, yylineno };
        symbols[count++] = s;
    }
}
%}
%union { char *s; }
%token <s> TYPE ID
%token CONSTANT IF ELSE WHILE RETURN
%right '='
%left OR
%left AND
%left EQ NE
%left '<' LE '>' GE
%left '+' '-'
%left '*' '/' '%'
%right '!' UNARY
%nonassoc THEN
%nonassoc ELSE
%%
program     : /* empty */ | program declaration | program function ;
function    : type ID '(' { declare($2, "function"); scope = $2; } parameters ')' block { scope = "global"; } ;
parameters  : /* empty */ | parameter_list ;
parameter_list : parameter | parameter_list ',' parameter ;
parameter   : type ID { declare($2, "parameter"); } ;
type        : TYPE { type = $1; } ;
declaration : type declarators ';' ;
declarators : declarator | declarators ',' declarator ;
declarator  : ID { declare($1, "variable"); } | ID { declare($1, "variable"); } '=' expression ;
block       : '{' statements '}' ;
statements  : /* empty */ | statements statement ;
statement   : declaration
            | expression ';'
            | IF '(' expression ')' statement %prec THEN
            | IF '(' expression ')' statement ELSE statement
            | WHILE '(' expression ')' statement
            | RETURN ';'
            | RETURN expression ';'
            | block
            ;
expression  : expression '=' expression
            | expression OR expression
            | expression AND expression
            | expression EQ expression
            | expression NE expression
            | expression '<' expression
            | expression LE expression
            | expression '>' expression
            | expression GE expression
            | expression '+' expression
            | expression '-' expression
            | expression '*' expression
            | expression '/' expression
            | expression '%' expression
            | '-' expression %prec UNARY
            | '!' expression
            | '(' expression ')'
            | ID '(' arguments ')'
            | ID
            | CONSTANT
            ;
arguments   : /* empty */ | argument_list ;
argument_list : expression | argument_list ',' expression ;
%%
void yyerror(const char *message)
{
    printf("Syntax error at line %d near '%s'\n", yylineno, yytext);
}

int main(void)
{
    int i, failed;
    FILE *table;
    yyin = fopen("testcase.txt", "r");
    if (!yyin) {
        printf("testcase.txt not found\n");
        return 1;
    }
    failed = yyparse();
    table = fopen("symbolTable.txt", "w");
    fprintf(table, "%-16s%-8s%-12s%-16s%s\n", "Name", "Type", "Kind", "Scope", "Line");
    for (i = 0; i < count; i++)
        fprintf(table, "%-16s%-8s%-12s%-16s%d\n", symbols[i].name, symbols[i].type, symbols[i].kind, symbols[i].scope, symbols[i].line);
    fclose(table);
    if (!failed) printf("Parsing successful\n");
    return failed;
}
